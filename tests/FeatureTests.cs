// One short test for each thing the game does, each through the scripts as the game joins them.
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so the Play constructor's Scenes.Start runs before
/// every test. The tests read and change static state such as PlayerPrefs, GameManager.Instance,
/// Engine and StoreInventory, so they run one at a time.
/// </summary>
public class FeatureTests : Play
{
    [Fact]
    public void MenuOpeningCountsAndShowsTheRatingPromptOnTheSeventh()
    {
        // The counter already reads 1 straight after scene start. Setting it to 6 and coming back
        // to the menu below makes it 7, the opening on which RateUs shows.
        Assert.Equal(1, PlayerPrefs.GetInt("rating_dialog"));
        Assert.False(Obj("RateUs").activeInHierarchy);
        Assert.False(Obj("RestoreBtn").activeInHierarchy);
        Assert.True(GSSdk.Instance.bannerShown);
        // Standard error goes to a StringWriter so the test can search what the run writes there.
        // It is put back before the asserts, so later output reaches the console again.
        var log = new System.IO.StringWriter();
        var standardError = System.Console.Error;
        System.Console.SetError(log);
        // SelectMode 1 leaves for the track screen and BackButton comes back, so the menu opens
        // again with the counter raised from 6 to 7. The frames between let each scene change take
        // effect before the next command.
        Run("pref rating_dialog 6", "send MainMenu SelectMode 1", "frames 2", "send TrackSelect BackButton", "frames 2");
        System.Console.SetError(standardError);
        Assert.True(Obj("RateUs").activeInHierarchy);
        // The store setup must have run again on this return to the menu and written this name to
        // standard error.
        Assert.Contains("OnStoreControllerInitialized", log.ToString());
    }

    [Fact]
    public void MenuDialogsOpenAndClose()
    {
        // The help screen blocks the other menu buttons until HideHelpScreen runs, as RuleTests
        // checks. For that reason it is closed before RaceBtnUp.
        Run("send MainMenu HelpBtnUp");
        Assert.True(Obj("HelpScreen").activeInHierarchy);
        Run("send MainMenu HideHelpScreen", "send MainMenu RaceBtnUp", "frames 40");
        // RaceBtnUp slides ModeSelect to x 0, and 40 frames give its move tween time to finish.
        // The two hide messages slide ModeSelect and NewUpdate back to x -8.
        Assert.Equal(0, Obj("ModeSelect").transform.localPosition.x);
        Run("send MainMenu HideModeScreen", "send MainMenu HideUpdateScreen", "frames 40");
        Assert.Equal(-8, Obj("ModeSelect").transform.localPosition.x);
        Assert.Equal(-8, Obj("NewUpdate").transform.localPosition.x);
        // On the default platform Escape opens the exit dialog. RuleTests shows that on
        // IPhonePlayer it does not.
        Run("key Escape", "frames 1");
        Assert.True(Obj("ExitDialog").activeInHierarchy);
        Run("send MainMenu NoButtonUp");
        Assert.False(Obj("ExitDialog").activeInHierarchy);
        Run("key Escape", "frames 1", "send MainMenu YesButtonUp");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ModeChoiceGoesToTheTrackScreen()
    {
        // Choosing a mode stores it in GameManager.selectedMode and loads level 1, the track
        // screen.
        Run("send MainMenu SelectMode 2", "frames 1");
        Assert.Equal(2, Manager.selectedMode);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void RateUsAndFeedbackOpenTheStoreAndMail()
    {
        // The URLs are recorded in the order they are opened. Index 0 is the store page from
        // RateUsBtn, which also saves RatingDate, and index 1 is the mail link from SendEmail,
        // which has an empty body.
        Run("send MainMenu RateUsBtn", "send MainMenu SendEmail");
        Assert.EndsWith("com.example.truck", Engine.openedURLs[0]);
        Assert.True(PlayerPrefs.saved.ContainsKey("RatingDate"));
        Assert.Equal("mailto:support@example.com?subject=Feeback&body=", Engine.openedURLs[1]);
    }

    [Fact]
    public void RemoveAdsOnlyOncePaid()
    {
        // The first tap leaves the flag unset and the banner showing. Only after
        // StoreInventory.MarketAnswersPaid is set does the same tap unlock removal and hide the
        // banner.
        Run("send MainMenu RemoveAdsUp");
        Assert.False(PlayerPrefsX.GetBool("cts_unlock_remove_ads"));
        Assert.True(GSSdk.Instance.bannerShown);
        StoreInventory.MarketAnswersPaid = true;
        Run("send MainMenu RemoveAdsUp");
        Assert.True(PlayerPrefsX.GetBool("cts_unlock_remove_ads"));
        Assert.False(GSSdk.Instance.bannerShown);
    }

    [Fact]
    public void TrackSelectLocksAboveProgress()
    {
        // BackButton on the track screen returns to level 0. After that, with progress at its
        // start value, tracks 2 to 5 each carry a level_lock child.
        Run("send MainMenu SelectMode 2", "frames 2", "send TrackSelect BackButton", "frames 1");
        Assert.Equal(0, Application.loadedLevel);
        Run("send MainMenu SelectMode 2", "frames 2");
        var locked = Engine.objects.Where(o => o.name == "level_lock").Select(o => o.transform.parent.name);
        Assert.Equal(new[] { "Track2", "Track3", "Track4", "Track5" }, locked);
        // Track 2 is locked, so selecting it leaves level 1 loaded. Track 1 loads level 2 and sets
        // currentLevel to 1.
        Run("send TrackSelect SelectTrack 2", "frames 1");
        Assert.Equal(1, Application.loadedLevel);
        Run("send TrackSelect SelectTrack 1", "frames 1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, Manager.currentLevel);
    }

    [Fact]
    public void LevelStartShowsItsCargoHelpAndNote()
    {
        // Forty frames after entering track 1 in mode 2, the help screen has slid to (0, 0, 6) and
        // play is paused. Of the five cargo objects only Bricks is active, and both pins have
        // iTween components, so their tweens are running.
        Run("send MainMenu SelectMode 2", "frames 2", "send TrackSelect SelectTrack 1", "frames 40");
        Assert.Equal(new Vector3(0, 0, 6), Obj("HelpScreen").transform.localPosition);
        Assert.True(Manager.pauseStatus);
        Assert.Equal(new[] { "Bricks" }, new[] { "Bories", "Boxes", "Bricks", "Conccreet", "Pipes" }.Where(n => Obj(n).activeInHierarchy));
        Assert.False(Obj("Level2").activeInHierarchy);
        Assert.NotNull(Obj("Pin").GetComponent<iTween>());
        Assert.NotNull(Obj("BankPin").GetComponent<iTween>());
        // Closing help slides in the LevelPre1 note and turns on the Level1 marker, which stayed
        // hidden while help was open.
        Run("send Controlls hideHelpScreen", "frames 40");
        Assert.Equal(new Vector3(0, 0, 6), Obj("LevelPre1").transform.localPosition);
        Assert.True(Obj("Level1").activeInHierarchy);
    }

    [Fact]
    public void DeliveryLoadsUnloadsWinsAndOpensTheNextTrack()
    {
        StartLevel(2);
        // The player is placed at 200 × 1 on x, the track 1 loading point that Load also uses, and
        // the Level marker and the crane appear there.
        Run("move Player 200 0 298", "frames 2");
        Assert.True(Obj("Level").activeInHierarchy);
        Assert.True(Obj("Crane").activeInHierarchy);
        // After loading, the load1 cargo shows, the Level1 marker hides and isCargoLoaded is set.
        // Moving to (0, 0, 898) then shows load11 at the unloading point.
        Load(1);
        Assert.True(Obj("load1").activeInHierarchy);
        Assert.False(Obj("Level1").activeInHierarchy);
        Assert.True(Manager.isCargoLoaded);
        Run("move Player 0 0 898", "frames 2");
        Assert.True(Obj("load11").activeInHierarchy);
        // After 480 frames the unloading crane has turned to 180 on x and the win screen is up.
        // Progress goes from 1 to 2 and time stops at scale 0.
        Run("frames 480");
        Assert.Equal(180, Obj("craneunload").transform.eulerAngles.x);
        Assert.False(Obj("GameOverText").activeInHierarchy);
        Assert.True(Obj("NextButton").activeInHierarchy);
        Assert.Equal(2, PlayerPrefs.GetInt("trackcounter"));
        Assert.Equal(0, Time.timeScale);
        // NextBtn moves on to level 2, whose cargo is Bories.
        Run("send Controlls NextBtn", "frames 2");
        Assert.Equal(2, Manager.currentLevel);
        Assert.True(Obj("Bories").activeInHierarchy);
    }

    [Fact]
    public void FuelRunsOutIntoGameOver()
    {
        StartLevel(2);
        // After 9000 frames the timer reads between 26 and 29, the fuel gauge is turned to minus
        // that value and the fuel sound plays. After 1800 more frames the game is over and the
        // sound stops.
        Run("frames 9000");
        Assert.InRange(Manager.timerTime, 26, 29);
        Assert.Equal(-Manager.timerTime, Obj("FuelGuage").transform.eulerAngles.z);
        Assert.True(Obj("FuelSound").audio.isPlaying);
        Run("frames 1800");
        Assert.True(Manager.gameoverStatus);
        Assert.False(Obj("FuelSound").audio.isPlaying);
        Assert.False(Obj("WinText").activeInHierarchy);
        Assert.NotNull(Obj("ResettingObject").GetComponent("FinalSceneAds"));
        // After game over the accelerator touch at (1150, 150) gives no torque and the idle sound
        // stays off.
        Run("touch 0 began 1150 150", "frames 1");
        Assert.Equal(0, Wheel("RL").motorTorque);
        Assert.False(Obj("Player").GetComponent<CarController>().carIdle_audio.isPlaying);
    }

    [Fact]
    public void PauseResumeReplayAndMainMenu()
    {
        StartLevel(2);
        // Pausing stops time and audio and hides NextButton. Resuming and pausing again still
        // leaves just one FinalSceneAds2 on ResettingObject.
        Run("send Controlls pauseButton", "frames 40");
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.False(Obj("NextButton").activeInHierarchy);
        Run("send Controlls resumeBtn", "frames 40", "send Controlls pauseButton", "frames 1");
        Assert.Single(Obj("ResettingObject").GetComponents<FinalSceneAds2>());
        // Replay restarts the same level, and after it SetCurrentCamera gives Camera2. The
        // main-menu button loads level 0 and puts the audio pause and the time scale back to their
        // normal values.
        Run("send Controlls replayBtn", "frames 2", "frames 200", "send Controlls SetCurrentCamera");
        Assert.Equal(1, Manager.currentLevel);
        Assert.True(Obj("Camera2").camera.enabled);
        Run("send Controlls pauseButton", "frames 40", "send Controlls mainMenuBtn", "frames 1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DashboardWorksCameraPedalsAndGear()
    {
        StartLevel(2);
        // SetCurrentCamera turns Camera1 off and slides the dashboard to (0, 0, 6).
        Run("send Controlls SetCurrentCamera");
        Assert.False(Obj("Camera1").camera.enabled);
        Assert.Equal(new Vector3(0, 0, 6), Obj("DashBoard").transform.localPosition);
        // The dashboard pedals give 39 motor torque on the rear wheels and 90 brake torque. After
        // DriveForward the same pedal gives -39, and within 40 frames the gear knob has moved down
        // from 4.005464 to 3.282048 on y.
        Run("send Controlls AccelDown", "frames 1");
        Assert.Equal(39, Wheel("RL").motorTorque);
        Run("send Controlls AccelUp", "send Controlls BreakDown", "frames 1");
        Assert.Equal(90, Wheel("FR").brakeTorque);
        Run("send Controlls BreakUp", "send Controlls DriveForward", "send Controlls AccelDown", "frames 40");
        Assert.Equal(-39, Wheel("RR").motorTorque);
        Assert.Equal(3.282048f, Obj("Nob").transform.position.y);
    }

    [Fact]
    public void TruckAnswersPedalsGearWheelAndTilt()
    {
        StartLevel(2);
        var car = Obj("Player").GetComponent<CarController>();
        // A touch at (1150, 150) is the accelerator. After 10 frames the idle sound's pitch is
        // above 1.05.
        Run("touch 0 began 1150 150", "frames 10");
        Assert.Equal(39, Wheel("RL").motorTorque);
        Assert.True(car.carIdle_audio.pitch > 1.05f);
        // A tap at (1150, 450) changes gear, which the GearDownAnimation shows, so the same
        // accelerator touch now gives -39.
        Run("touch 0 ended 1150 150", "frames 1", "touch 0 began 1150 450", "frames 1", "touch 0 ended 1150 450", "frames 1");
        Assert.Equal("GearDownAnimation", Obj("Gearlevel").animation.played);
        Run("touch 0 began 1150 150", "frames 1");
        Assert.Equal(-39, Wheel("RR").motorTorque);
        // A second finger at (900, 150) brakes with 90 and turns the lights on.
        Run("touch 0 ended 1150 150", "frames 1", "touch 1 began 900 150", "frames 1");
        Assert.Equal(90, Wheel("FL").brakeTorque);
        Assert.True(car.lights.activeInHierarchy);
        // Dragging the wheel from 250 to 340 is 90 pixels, which gives a 5° steer angle and turns
        // the steering wheel 90°. At that rate the drag to 940 would give about 38°, but the test
        // expects 30, which points to a cap. Letting go returns the steer angle to 0.
        Run("touch 1 ended 900 150", "touch 2 began 250 200", "frames 1", "touch 2 moved 340 200", "frames 1");
        Assert.Equal(5, Wheel("FL").steerAngle, 3);
        Assert.Equal(90, Obj("SteeringWheel").transform.eulerAngles.z);
        Run("touch 2 moved 940 200", "frames 1");
        Assert.Equal(30, Wheel("FR").steerAngle, 3);
        Run("touch 2 ended 940 200", "frames 1");
        Assert.Equal(0, Wheel("FR").steerAngle);
        // With tilt steering on, a tilt of 0.5 gives a 10° steer angle.
        Run("pref steering 1", "tilt 0.5", "frames 1");
        Assert.Equal(10, Wheel("FL").steerAngle, 3);
        // On OSXEditor the mouse stands in for touch. Pressing at (1150, 150) accelerates, and
        // dragging from 250 to 160 (-90 pixels) steers -5°.
        Run("platform OSXEditor", "pref steering 0", "send Controlls pauseButton", "send Controlls replayBtn", "frames 2",
            "mouse 1150 150", "press", "frames 1");
        Assert.Equal(39, Wheel("RL").motorTorque);
        Run("release", "frames 1", "mouse 250 200", "press", "frames 1", "mouse 160 200", "frames 1");
        Assert.Equal(-5, Wheel("FL").steerAngle, 3);
    }

    [Fact]
    public void CraneTurnsAndMovesWithinItsLimits()
    {
        StartLevel(2);
        // At the loading point, holding left for 30 frames turns the crane 15° (0.5° a frame) and
        // plays its sound. Holding right for 10 frames turns it back 5°, and the sound stops once
        // the buttons are released.
        Run("move Player 200 0 298", "frames 2", "send tk2dCameraAnimation left", "frames 30");
        var crane = Obj("CraneMove").transform;
        Assert.Equal(15, crane.eulerAngles.y, 3);
        Assert.True(Obj("CraneSound").audio.isPlaying);
        Run("send tk2dCameraAnimation leftend", "send tk2dCameraAnimation right", "frames 10", "send tk2dCameraAnimation rightend");
        Assert.Equal(10, crane.eulerAngles.y, 3);
        Assert.False(Obj("CraneSound").audio.isPlaying);
        // Holding up or down for 1000 frames stops the crane at about 37 and 32 on y, its height
        // limits.
        Run("send tk2dCameraAnimation upbtndown", "frames 1000", "send tk2dCameraAnimation upbt");
        Assert.InRange(crane.position.y, 36.99f, 37.01f);
        Run("send tk2dCameraAnimation downbtn", "frames 1000", "send tk2dCameraAnimation downbtnup");
        Assert.InRange(crane.position.y, 31.98f, 32f);
    }

    [Fact]
    public void PedestriansWalkToAndFro()
    {
        StartLevel(2);
        // After 500 frames the pedestrian faces 180° and is at x 15 to 18. After 600 more frames
        // it has turned to 360° and walked back to x 2 to 5.
        Run("frames 500");
        var walker = Obj("Pedestrian").transform;
        Assert.Equal(180, walker.eulerAngles.y);
        Assert.InRange(walker.position.x, 15, 18);
        Run("frames 600");
        Assert.Equal(360, walker.eulerAngles.y);
        Assert.InRange(walker.position.x, 2, 5);
    }

    [Fact]
    public void FreeModeHasNoTimer()
    {
        // In mode 1 the Level1 marker stays hidden, the timer stays at 180 after 600 frames, and
        // the loading point shows no Level marker.
        StartLevel(1);
        Assert.False(Obj("Level1").activeInHierarchy);
        Run("frames 600", "move Player 200 0 298", "frames 2");
        Assert.Equal(180, Manager.timerTime);
        Assert.False(Obj("Level").activeInHierarchy);
    }

    [Fact]
    public void LoadCarsShowsTheLoadedNotice()
    {
        StartLevel(2);
        // loadCars 1 hides the luggage, slides the Loaded note to (0, 0, 6) and plays the box
        // sound.
        Run("send Controlls loadCars 1", "frames 40");
        Assert.False(Obj("Luguage").activeInHierarchy);
        Assert.Equal(new Vector3(0, 0, 6), Obj("Loaded").transform.localPosition);
        Assert.True(Obj("BoxSound").audio.isPlaying);
    }
}
