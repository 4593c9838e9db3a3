// Drives the game as the example does: scene builders, frames and the example's own commands.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected Play() => Scenes.Start();

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Run(line);
    }

    protected static GameObject Obj(string name) => Engine.Lookup(name);
    protected static WheelCollider Wheel(string corner) => Obj("Wheel" + corner).GetComponent<WheelCollider>();
    protected static GameManager Manager => GameManager.Instance;

    /// <summary>From the menu into a level, past its help screen and intro note.</summary>
    protected static void StartLevel(int mode, int track = 1)
    {
        Run($"send MainMenu SelectMode {mode}", "frames 2", $"send TrackSelect SelectTrack {track}", "frames 2",
            "send Controlls hideHelpScreen", "frames 200");
    }

    protected static void Load(int level)
    {
        Run($"move Player {200 * level} 0 298", "frames 2", "trigger tk2dCameraAnimation Brick1", "frames 250");
    }

    protected static void Deliver(int level)
    {
        Load(level);
        Run("move Player 0 0 898", "frames 480");
    }
}
