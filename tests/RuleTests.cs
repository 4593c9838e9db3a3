// The rules and branches that the game's features rest on.
using Soomla.Store;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void MenuButtonsWaitForTheOpenDialogAndTheBackKeyIsAndroidOnly()
    {
        // The paid answer is set first, so RemoveAdsUp would unlock removal if the open help
        // screen did not block it. Both it and RaceBtnUp leave everything as it was.
        StoreInventory.MarketAnswersPaid = true;
        Run("send MainMenu HelpBtnUp", "send MainMenu RaceBtnUp", "send MainMenu RemoveAdsUp", "frames 40");
        Assert.Equal(-8, Obj("ModeSelect").transform.localPosition.x);
        Assert.False(PlayerPrefsX.GetBool("cts_unlock_remove_ads"));
        // Once help is closed, Escape on IPhonePlayer still opens no exit dialog.
        Run("send MainMenu HideHelpScreen", "platform IPhonePlayer", "key Escape", "frames 1");
        Assert.False(Obj("ExitDialog").activeInHierarchy);
    }

    [Fact]
    public void FuelSpentDuringTheCraneEndsTheGameWhenPlayResumes()
    {
        StartLevel(2);
        // Parked at the crane for 11000 frames, more than the 10800 that ran the fuel out in
        // FeatureTests, the game is still not over. It ends as soon as the loading finishes.
        Run("move Player 200 0 298", "frames 11000");
        Assert.False(Manager.gameoverStatus);
        Run("trigger tk2dCameraAnimation Brick1", "frames 250");
        Assert.True(Manager.gameoverStatus);
        Assert.True(Obj("GameOverText").activeInHierarchy);
    }

    [Fact]
    public void LevelButtonsAreIgnoredWhilePausedOrOver()
    {
        StartLevel(2);
        // The second pauseButton must add no second FinalSceneAds2. While paused, the camera, gear
        // and accelerator messages change nothing: Camera1 stays on, the knob stays at its
        // starting height and the torque stays 0.
        Run("send Controlls pauseButton", "send Controlls pauseButton", "send Controlls AccelDown",
            "send Controlls SetCurrentCamera", "send Controlls DriveForward", "frames 1");
        Assert.Single(Obj("ResettingObject").GetComponents<FinalSceneAds2>());
        Assert.True(Obj("Camera1").camera.enabled);
        Assert.Equal(4.005464f, Obj("Nob").transform.position.y);
        Assert.Equal(0, Wheel("RL").motorTorque);
    }

    [Fact]
    public void LastLevelHidesNextAndProgressStaysAtFive()
    {
        // With progress already at 5, delivering track 5 hides Next and shows WinText. Progress
        // stays at 5 while currentLevel becomes 6.
        Run("pref trackcounter 5");
        StartLevel(2, 5);
        Deliver(5);
        Assert.False(Obj("NextButton").activeInHierarchy);
        Assert.True(Obj("WinText").activeInHierarchy);
        Assert.Equal(5, PlayerPrefs.GetInt("trackcounter"));
        Assert.Equal(6, Manager.currentLevel);
    }

    [Fact]
    public void FourWheelDriveAndThePauseClamp()
    {
        // With four-wheel drive on, the front wheels get the 39 torque too. Pausing clamps the
        // wheels with 900 brake torque and zero motor torque, and resuming releases the brake.
        Run("pref fourwheeldrive 1");
        StartLevel(2);
        Run("touch 0 began 1150 150", "frames 1");
        Assert.Equal(39, Wheel("FL").motorTorque);
        Run("send Controlls pauseButton", "frames 1");
        Assert.Equal(900, Wheel("RR").brakeTorque);
        Assert.Equal(0, Wheel("RL").motorTorque);
        Assert.Equal(0, Wheel("FL").motorTorque);
        Run("send Controlls resumeBtn", "frames 1");
        Assert.Equal(0, Wheel("RR").brakeTorque);
        // The accelerator finger slides off to (1000, 300) while a second finger brakes, so the
        // front wheel gets 90 brake torque and no motor torque.
        Run("touch 0 moved 1000 300", "touch 1 began 900 150", "frames 1");
        Assert.Equal(90, Wheel("FR").brakeTorque);
        Assert.Equal(0, Wheel("FR").motorTorque);
    }
}
