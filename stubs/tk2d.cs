// Stand-in for the tk2d 2D toolkit: a sprite collection's names and a sprite that shows one of them.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData
{
    public string[] spriteNames;
    public int GetSpriteIdByName(string name) => Array.IndexOf(spriteNames, name);
}

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection { get; set; }
    public int spriteId = -1;
    public int SortingOrder { get; set; }
    public void SetSprite(int newSpriteId) => spriteId = newSpriteId;
}
