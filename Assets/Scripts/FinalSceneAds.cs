using UnityEngine;

/// <summary>
/// Added to "ResettingObject" when the game is over: shows the game-over ad sequence unless ads
/// were removed. FinalSceneAds1 (win) and FinalSceneAds2 (pause) show their own.
/// </summary>
public class FinalSceneAds : MonoBehaviour {

	protected int sequence = 2;

	void Start () {
		if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
		{
			GSSdk.Instance.ShowSequence(sequence);
		}
	}
}
