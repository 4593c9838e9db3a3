/*
 * Runs one level of a timed cargo run: pick up a load at one zone, then deliver it to a second
 * zone. Start caches scene objects with GameObject.Find, hides every load and extra camera, and
 * either waits on the help screen or starts the countdown at once. In mode 2, Update checks each
 * frame whether the front collider is inside the pickup or drop-off bounds. The pickup plays a
 * crane sequence, after which a true taskcomplete flag makes completeWholtask show the load and
 * start the second leg. The drop-off plays an unload rotation that ends in gameWin. All phases
 * share state through GameManager flags (pauseStatus, countingStatus, startTimer, gameoverStatus,
 * isCargoLoaded), and showDialog uses gameStatus to pick which dialog texts to hide.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Controlls : MonoBehaviour
{
 /// <summary>
 /// Set and cleared by the AccelDown and AccelUp handlers below, which do nothing while
 /// isGamePaused is true.
 /// </summary>
 public bool isAccelEnabled;
 public bool isBreakEnabled;
 /// <summary>
 /// Toggled by DriveForward and cleared by DriveBack; it starts true in Start.
 /// </summary>
 public bool isDriveEnabled;
 /// <summary>
 /// SetCurrentCamera only touches indexes 0 and 1, so this array needs at least two objects that
 /// carry a Camera.
 /// </summary>
 public GameObject[] cameraArray;
 public GameObject dashBoard;
 GameObject dialogBox;
 GameObject gameOverText;
 GameObject winText;
 GameObject pauseText;
 GameObject nextLevelBtn;
 GameObject resumeBtnObj;
 GameObject gameStop;
 GameObject frontWheel;
 GameObject rearWheel;
 GameObject helpDialog1;
 GameObject helpScreen;
 GameObject level;
 GameObject Car1onTrailer;
 GameObject Car2onTrailer;
 GameObject timerObject;
 GameObject animationObj;
 /// <summary>
 /// Holds Time.timeSinceLevelLoad at the moment the countdown starts. Only Start's no-help branch
 /// and hideHelpScreen set it, so the countdown runs from that moment through both legs.
 /// </summary>
 float initialTime = 0;
 /// <summary>
 /// Length of the countdown in seconds.
 /// </summary>
 float lapTime = 0;
 float seconds = 0;
 float fraction = 0;
 /// <summary>
 /// Makes the low-fuel sound start only once when fewer than 30 seconds remain.
 /// </summary>
 bool isFuelReserve = false;
 /// <summary>
 /// While true, Update zeroes the player's velocity every frame. It is set on entering either zone
 /// and cleared in completeWholtask.
 /// </summary>
 bool ChangeVelocity = false;
 /// <summary>
 /// Holds "gameover", "win" or "pause"; showDialog uses it to hide the texts that do not belong to
 /// this dialog.
 /// </summary>
 string gameStatus;

 GameObject mainCamera;
 GameObject animCamera;
 GameObject UnloadCamera;
 GameObject animControlls;
 GameObject controllsAcc;
 GameObject PlayerObj;
 GameObject unloadtruck;
 GameObject IceBlock;
 GameObject IceBlockOnVeh;
 GameObject load1;
 GameObject load2;
 GameObject load3;
 GameObject load4;
 GameObject load5;

 GameObject load11;
 GameObject load12;
 GameObject load13;
 GameObject load14;
 GameObject load15;

 GameObject CraneDialog;
 public void Start()
 {
  // GameObject.Find only returns active objects, so the other Level objects are hidden first. The
  // current one stays findable for NotificationEnabler and completeWholtask.
  enableLevels();
  // Time.timeScale and AudioListener.pause are global and survive a scene load, so a level entered
  // from a frozen dialog must set them running again.
  Time.timeScale = 1;
  isAccelEnabled = false;
  isBreakEnabled = false;
  isDriveEnabled = true;
  AudioListener.pause = false;
  // Set to 1 so that SetCurrentCamera, which increments first, lands on 2 and enables
  // cameraArray[0]. The pause and game-over flags left by the previous level are cleared first.
  GameManager.Instance.pauseStatus = false;
  GameManager.Instance.gameoverStatus = false;
  GameManager.Instance.currentCamera = 1;
  SetCurrentCamera();
  GameManager.Instance.numBoxes = 0;
  dashBoard = GameObject.Find("DashBoard");
  dialogBox = GameObject.Find("DialogBox");
  gameOverText = GameObject.Find("GameOverText");
  resumeBtnObj = GameObject.Find("ResumeBtn");
  winText = GameObject.Find("WinText");
  pauseText = GameObject.Find("PauseText");
  frontWheel = GameObject.Find("Collider_Bottom");
  rearWheel = GameObject.Find("WheelRR");
  helpDialog1 = GameObject.Find("HelpDialog1");
  nextLevelBtn = GameObject.Find("NextButton");
  helpScreen = GameObject.Find("HelpScreen");
  timerObject = GameObject.Find("TimerTxt");
  level = GameObject.Find("Level");
  mainCamera = GameObject.Find("Main_Camera");
  animationObj = GameObject.Find("Animation");
  animCamera = GameObject.Find("AnimationCamera");
  UnloadCamera = GameObject.Find("UnloadCamera");

  animControlls = GameObject.Find("tk2dCameraAnimation");
  controllsAcc = GameObject.Find("ControllsAcc");

  unloadtruck = GameObject.Find("unloadtruck");

  CraneDialog = GameObject.Find("Crane");

  PlayerObj = GameObject.Find("Player");
  IceBlock = GameObject.Find("Ice");
  IceBlockOnVeh = GameObject.Find("IceOnVeh");
  load1 = GameObject.Find("load1");
  load2 = GameObject.Find("load2");
  load3 = GameObject.Find("load3");
  load4 = GameObject.Find("load4");
  load5 = GameObject.Find("load5");

  load11 = GameObject.Find("load11");
  load12 = GameObject.Find("load12");
  load13 = GameObject.Find("load13");
  load14 = GameObject.Find("load14");
  load15 = GameObject.Find("load15");


  // Each of these objects was cached above while still active, because Find cannot reach them once
  // hidden; the later SetActive(true) calls use the cached references.
  IceBlockOnVeh.SetActive(false);
  load1.SetActive(false);
  load2.SetActive(false);
  load3.SetActive(false);
  load4.SetActive(false);
  load5.SetActive(false);
  level.SetActive(false);

  load11.SetActive(false);
  load12.SetActive(false);
  load13.SetActive(false);
  load14.SetActive(false);
  load15.SetActive(false);
  
  
  level.SetActive(false);

  CraneDialog.SetActive(false);
  unloadtruck.SetActive(false);
  UnloadCamera.SetActive(false);

  animCamera.SetActive(false);

  // Both values start at 180 so the game-over check in Update (timerTime < 1) cannot fire before
  // the first countdown update.
  lapTime = 180;
  GameManager.Instance.timerTime = 180;
  isFuelReserve = false;
  // An x of -8 is the hidden position used throughout this class; an x of 0 is the shown position.
  dashBoard.transform.localPosition = new Vector3(-8, 0, 6);
  dialogBox.transform.localPosition = new Vector3(-8, 0, 6);

  ///setting up the level map

  levelMapIndicator();

  // The level starts frozen; either hideHelpScreen or the else branch below lifts the freeze.
  GameManager.Instance.countingStatus = false;
  GameManager.Instance.pauseStatus = true;
  GameManager.Instance.gameoverStatus = false;
  GameManager.Instance.startTimer = false;
  GameManager.Instance.isCargoLoaded = false;
  animControlls.SetActive(false);


  // The help screen shows only once, because the flag is cleared here and stays cleared across
  // reloads. hideHelpScreen then performs the same start-up as the else branch.
  if (GameManager.Instance.helpEnable)
  {
   GameManager.Instance.helpEnable = false;
   showHelpScreen();
  }
  else
  {
   initialTime = Time.timeSinceLevelLoad;
   GameManager.Instance.countingStatus = true;
   GameManager.Instance.pauseStatus = false;
   GameManager.Instance.gameoverStatus = false;
   GameManager.Instance.startTimer = true;
   PlayerObj.SendMessage("isGameStarted", true);
   NotificationEnabler();
  }

  // Each level keeps one of five cargo groups and hides the other four: level 1 keeps Bricks, 2
  // Bories, 3 Pipes, 4 Conccreet and 5 Boxes.
  if(GameManager.Instance.currentLevel == 1)
  {
   GameObject.Find("Bories").SetActive(false);
   GameObject.Find("Boxes").SetActive(false);
   GameObject.Find("Conccreet").SetActive(false);
   GameObject.Find("Pipes").SetActive(false);
  }
  if (GameManager.Instance.currentLevel == 2)
  {
   GameObject.Find("Boxes").SetActive(false);
   GameObject.Find("Bricks").SetActive(false);
   GameObject.Find("Conccreet").SetActive(false);
   GameObject.Find("Pipes").SetActive(false);
  }
  if(GameManager.Instance.currentLevel == 3)
  {
   GameObject.Find("Bories").SetActive(false);
   GameObject.Find("Boxes").SetActive(false);
   GameObject.Find("Bricks").SetActive(false);
   GameObject.Find("Conccreet").SetActive(false);
  }
  if (GameManager.Instance.currentLevel == 4)
  {
   GameObject.Find("Bories").SetActive(false);
   GameObject.Find("Boxes").SetActive(false);
   GameObject.Find("Bricks").SetActive(false);
   GameObject.Find("Pipes").SetActive(false);
  }
  if (GameManager.Instance.currentLevel == 5)
  {
   GameObject.Find("Bories").SetActive(false);
   GameObject.Find("Bricks").SetActive(false);
   GameObject.Find("Conccreet").SetActive(false);
   GameObject.Find("Pipes").SetActive(false);
  }



 }
 /// <summary>
 /// In mode 1 the current Level object is hidden. In any other mode, LevelPre plus the level number
 /// slides in as a notification.
 /// </summary>
 public void NotificationEnabler()
 {
  if(GameManager.Instance.selectedMode == 1)
  {
   GameObject.Find("Level" + GameManager.Instance.currentLevel).SetActive(false);
   
   Debug.Log("Free Mode");
  }
  else
  {
   StartCoroutine(showNotification(GameObject.Find("LevelPre"+GameManager.Instance.currentLevel)));  
  }
 }

 // Update is called once per frame
 public void Update()
 {
  ///checking the hastask completion
  if (GameManager.Instance.selectedMode == 2)
  {
   // A new coroutine starts every frame and runs up to its first yield at once, so the zone checks
   // happen each frame. Because the zone branches clear countingStatus, a zone triggers only once.
   StartCoroutine(CheckTaskCompletion());
  }

  if (GameManager.Instance.gameoverhitground && !GameManager.Instance.gameoverStatus)
  {
   GameManager.Instance.gameoverhitground = false;
  }

  if (ChangeVelocity)
  {
   // Holding the velocity at zero every frame keeps the truck still during the crane and unload
   // animations.
   PlayerObj.rigidbody.velocity = Vector3.zero;
  }


  Debug.Log("Inside the TaskComplet************************" + GameManager.Instance.taskcomplete);
  // The flag is cleared as completeWholtask starts, so the second leg is set up once.
  if(GameManager.Instance.taskcomplete)
  {
   Debug.Log("Inside the takscomplete function ********************************");
   GameManager.Instance.taskcomplete = false;
   StartCoroutine(completeWholtask());
  }


  // Only mode 2 updates timerTime, so in other modes it stays 180 and this check never fires.
  // gameOver clears countingStatus, so it runs only once.
  if (GameManager.Instance.timerTime < 1 && GameManager.Instance.countingStatus)
  {
   gameOver();
   //sound for Over
   GameObject.Find("FuelSound").audio.Stop();
  }
  else if (GameManager.Instance.startTimer && !GameManager.Instance.pauseStatus)
  {
   //over root time for the timer
   if (GameManager.Instance.selectedMode == 2)
   {

    // With lapTime 180, this is 180 minus seconds since the timer restarted; at 45 s it reads 135.
    // Once the time is spent it goes below zero, and the game-over check above ends the run.
    GameManager.Instance.timerTime = (int)(lapTime - (Time.timeSinceLevelLoad - initialTime));

    //Logic for the gauge rotation
    GameObject gauge = GameObject.Find("FuelGuage");
    // The gauge turns one degree per remaining second; for example, 135 seconds left gives a z
    // rotation of -135.
    gauge.transform.localRotation = Quaternion.Euler(0, 0, -(GameManager.Instance.timerTime));

    if (GameManager.Instance.timerTime < 30)
    {
     if (!isFuelReserve)
     {
      isFuelReserve = true;
      GameObject.Find("FuelSound").audio.Play();
     }
    }
   }
  }
  
 }
 /// <summary>
 /// Works only while the game is running; pauseGame then forces pauseStatus true whatever the
 /// toggle produced. Play resumes through resumeBtn.
 /// </summary>
 public void pauseButton()
 {
  if (!isGamePaused())
  {
   GameManager.Instance.pauseStatus = !GameManager.Instance.pauseStatus;
   pauseGame();
  }
 }

 public void AccelDown()
 {
  if (!isGamePaused())
   isAccelEnabled = true;
 }

 public void AccelUp()
 {
  if (!isGamePaused())
   isAccelEnabled = false;
 }

 public void BreakDown()
 {
  if (!isGamePaused())
   isBreakEnabled = true;
 }

 public void BreakUp()
 {
  if (!isGamePaused())
   isBreakEnabled = false;
 }

 /// <summary>
 /// Flips the drive flag and bounces the "Nob" object between y 4.005 when driving and y 3.28 when
 /// not, over 0.5 seconds.
 /// </summary>
 public void DriveForward()
 {
  if (!isGamePaused())
  {
   isDriveEnabled = !isDriveEnabled;
   if (isDriveEnabled)
    iTween.MoveTo(GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38f, 4.005464f, 6.916002f), "easeType", iTween.EaseType.easeOutBounce, "time", .5f));
   else
    iTween.MoveTo(GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38f, 3.282048f, 6.916002f), "easeType", iTween.EaseType.easeOutBounce, "time", .5f));
  }

 }

 /// <summary>
 /// Camera choice follows the parity of the counter. For example, Start sets it to 1, so it becomes
 /// 2 (even): cameraArray[0] is enabled and the dashboard sits at x -8. An odd count enables
 /// cameraArray[1] and moves the dashboard to x 0.
 /// </summary>
 public void SetCurrentCamera()
 {
  if (!isGamePaused())
  {
   GameManager.Instance.currentCamera = GameManager.Instance.currentCamera + 1;
   if (GameManager.Instance.currentCamera % 2 == 0)
   {
    cameraArray[0].camera.enabled = true;
    cameraArray[1].camera.enabled = false;
    dashBoard.transform.localPosition = new Vector3(-8, 0, 6);
   }
   else if (GameManager.Instance.currentCamera % 2 == 1)
   {
    cameraArray[0].camera.enabled = false;
    cameraArray[1].camera.enabled = true;
    dashBoard.transform.localPosition = new Vector3(0, 0, 6);
   }
  }

 }
 /// <summary>
 /// Unlike DriveForward, this has no pause check and does not move the knob.
 /// </summary>
 public void DriveBack()
 {
  isDriveEnabled = false;
 }

 /// <summary>
 /// Clearing countingStatus and startTimer stops both the countdown and the zone checks, and
 /// setting gameoverStatus makes isGamePaused return true, which locks every control.
 /// </summary>
 public void gameOver()
 {
  //resting the status of the game
  GameManager.Instance.isCargoLoaded = false;
  GameManager.Instance.startTimer = false;
  GameManager.Instance.gameoverStatus = true;
  GameManager.Instance.countingStatus = false;
  gameStatus = "gameover";
  PlayerObj.SendMessage("SetGameOverWithCrash", true);
  PlayerObj.SendMessage("stopAllSounds");
  GameObject.Find("GameOverSound").audio.Play();
  GameObject.Find("ResettingObject").AddComponent("FinalSceneAds");
  showDialog();
 }

 /// <summary>
 /// showDialog runs before the level is advanced, so winning level 5 hides the Next button. The
 /// saved trackcounter rises by at most one and stays at or below 5; for example, winning level 2
 /// with a stored 2 gives currentLevel 3 and stores 3.
 /// </summary>
 public void gameWin()
 {
  gameStatus = "win";
  GameObject.Find("WinSound").audio.Play();
  showDialog();
  GameManager.Instance.currentLevel = GameManager.Instance.currentLevel + 1;
  int count = PlayerPrefs.GetInt("trackcounter", 1);
  if (count < 5)
  {
   if (GameManager.Instance.currentLevel > count)
   {
     count++;
     PlayerPrefs.SetInt("trackcounter", count);
   }
  }
  GameObject.Find("ResettingObject").AddComponent("FinalSceneAds1");
  
 }

 /// <summary>
 /// The dialog slides in, and its iTween completion calls stopEnvironment, which freezes time and
 /// audio.
 /// </summary>
 public void pauseGame()
 {
  GameManager.Instance.pauseStatus = true;
  gameStatus = "pause";
  PlayerObj.SendMessage("Pause", true);
  GameObject.Find("ResettingObject").AddComponent("FinalSceneAds2");
  showDialog();
 }

 /// <summary>
 /// Only the texts that do not match gameStatus are hidden; resetFinalDialog shows the four texts
 /// again. After the 0.5 second slide, stopEnvironment runs on this object.
 /// </summary>
 public void showDialog()
 {
  if (gameStatus == "gameover")
  {
   winText.SetActive(false);
   pauseText.SetActive(false);
   resumeBtnObj.SetActive(false);
   nextLevelBtn.SetActive(false);
  }
  else if (gameStatus == "win")
  {
   gameOverText.SetActive(false);
   pauseText.SetActive(false);
   resumeBtnObj.SetActive(false);
   
   if (GameManager.Instance.currentLevel == 5)
   {
    nextLevelBtn.SetActive(false);
   }
   
  }

  else if (gameStatus == "pause")
  {
   winText.SetActive(false);
   gameOverText.SetActive(false);
   nextLevelBtn.SetActive(false);
  }


  iTween.MoveTo(dialogBox, iTween.Hash("position", new Vector3(0, dialogBox.transform.position.y, dialogBox.transform.position.z), "easeType", iTween.EaseType.easeOutBounce, "time", .5f, "onComplete", "stopEnvironment", "oncompletetarget", gameObject));
 }

 /// <summary>
 /// Undoes stopEnvironment, slides the dialog back to local x -8 and removes the component that
 /// pauseGame added to ResettingObject.
 /// </summary>
 public void resumeBtn()
 {
  Debug.Log("Resume button clicked !");
  GameManager.Instance.pauseStatus = false;
  Time.timeScale = 1;
  AudioListener.pause = false;
  PlayerObj.SendMessage("Pause", false);


  iTween.MoveTo(dialogBox, iTween.Hash("position", new Vector3(-8, dialogBox.transform.position.y, dialogBox.transform.position.z), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", .5f, "onComplete", "resetFinalDialog", "oncompletetarget", gameObject));

  Destroy(GameObject.Find("ResettingObject").GetComponent("FinalSceneAds2"));

 }

 /// <summary>
 /// Time is restored before loading scene 0, because timeScale 0 would otherwise carry over.
 /// </summary>
 public void mainMenuBtn()
 {
  resumeEnvironment();
  Application.LoadLevel(0);
 }

 /// <summary>
 /// gameWin has already advanced currentLevel, so it is stepped back to replay the same level; for
 /// example, after winning level 3 it goes from 4 back to 3.
 /// </summary>
 public void replayBtn()
 {
  if (gameStatus == "win")
   GameManager.Instance.currentLevel = GameManager.Instance.currentLevel - 1;
  Time.timeScale = 1;
  Application.LoadLevel(Application.loadedLevel);
 }

 /// <summary>
 /// Reloads the same scene; because gameWin already advanced currentLevel, the reload starts the
 /// next level.
 /// </summary>
 public void NextBtn()
 {
  Time.timeScale = 1;
  Application.LoadLevel(Application.loadedLevel);
 }

 public void resetFinalDialog()
 {
  winText.SetActive(true);
  gameOverText.SetActive(true);
  pauseText.SetActive(true);
  nextLevelBtn.SetActive(true);
 }

 /// <summary>
 /// The position tested against both zones is that of the object found as "Collider_Bottom".
 /// </summary>
 public IEnumerator CheckTaskCompletion()
 {
  Vector3 frontWheelT = frontWheel.transform.position;

  // isCargoLoaded marks the leg: false means heading to pickup, true means heading to
  // drop-off.
  if (!GameManager.Instance.isCargoLoaded && GameManager.Instance.countingStatus)
  {
   // Reaching the pickup zone freezes the run, swaps to the animation camera and controls, and
   // shows the crane dialog for 3 seconds. Update then starts completeWholtask once taskcomplete
   // turns true.
   if (GameObject.Find("CurrentLevel").collider.bounds.Contains(frontWheelT))
   {
    Debug.Log("Inside the collider");
    
    level.SetActive(true);
    mainCamera.SetActive(false);
    animCamera.SetActive(true);
    animControlls.SetActive(true);
    controllsAcc.SetActive(false);
    GameManager.Instance.startTimer = false;
    GameManager.Instance.pauseStatus = true;
    GameManager.Instance.countingStatus = false;
    ChangeVelocity = true;
    CraneDialog.SetActive(true);
    yield return new WaitForSeconds(3.0f);
    CraneDialog.SetActive(false);
    
   }

  }
  else if (GameManager.Instance.isCargoLoaded && GameManager.Instance.countingStatus)
  {
   //this is for check the bounds

   if (GameObject.Find("Police").collider.bounds.Contains(frontWheelT))
   {
    // Reaching the drop-off zone ends the run. gameoverStatus locks the controls, the level's
    // unload model appears, and the crane turns for 5 seconds. AfterRotateBody then waits 2 more
    // seconds before calling gameWin.
    GameManager.Instance.isCargoLoaded = false;
    GameManager.Instance.startTimer = false;
    GameManager.Instance.gameoverStatus = true;
    GameManager.Instance.countingStatus = false;
    ChangeVelocity = true;
    PlayerObj.SetActive(false);
    unloadtruck.SetActive(true);

    if (GameManager.Instance.currentLevel == 1)
    {
     load11.SetActive(true);
    }
    if (GameManager.Instance.currentLevel == 2)
    {
     load12.SetActive(true);
    }

    if (GameManager.Instance.currentLevel == 3)
    {
     load13.SetActive(true);
    }

    if (GameManager.Instance.currentLevel == 4)
    {
     load14.SetActive(true);
    }

    if (GameManager.Instance.currentLevel == 5)
    {
     load15.SetActive(true);
    }

    mainCamera.SetActive(false);
    UnloadCamera.SetActive(true);
    controllsAcc.SetActive(false);
    //Stopping the fuel sound
    GameObject.Find("FuelSound").audio.Stop();
    iTween.RotateTo(GameObject.Find("craneunload"), iTween.Hash("x", 180.0f, "easeType", iTween.EaseType.linear, "time", 5f, "onComplete", "AfterRotateBody", "oncompletetarget", gameObject));
   }
   
  }

 }

 /// <summary>
 /// True when the game is either paused or over; every input handler except DriveBack checks it.
 /// </summary>
 public bool isGamePaused()
 {
  if (GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus)
   return true;
  else
   return false;
 }

 /// <summary>
 /// After 4 seconds it hides the pickup marker and sets isCargoLoaded, so the next
 /// CheckTaskCompletion tests the Police bounds. It then restores the main camera and controls and
 /// shows the load for the current level. initialTime is not reset here.
 /// </summary>
 public IEnumerator completeWholtask()
 {
  yield return new WaitForSeconds(4);
  GameObject.Find("Level" + GameManager.Instance.currentLevel).SetActive(false);
  animCamera.SetActive(false);
  levelMapIndicator();
  GameManager.Instance.isCargoLoaded = true;
  mainCamera.SetActive(true);
  animControlls.SetActive(false);
  GameManager.Instance.taskcomplete = false;
  GameManager.Instance.startTimer = true;
  controllsAcc.SetActive(true);
  GameManager.Instance.pauseStatus = false;
  GameManager.Instance.countingStatus = true;



  ChangeVelocity = false;


  if (GameManager.Instance.currentLevel == 1)
  {
   load1.SetActive(true);
  }
  if (GameManager.Instance.currentLevel == 2)
  {
   load2.SetActive(true);
  }

  if (GameManager.Instance.currentLevel == 3)
  {
   load3.SetActive(true);
  }

  if (GameManager.Instance.currentLevel == 4)
  {
   load4.SetActive(true);
  }

  if (GameManager.Instance.currentLevel == 5)
  {
   load5.SetActive(true);
  }
 }

 /// <summary>
 /// The num argument is not read. The method hides Luguage, resets the box count and shows the
 /// Loaded notification.
 /// </summary>
 public void loadCars(int num)
 {
  Debug.Log("LoadCar");
  GameObject.Find("Luguage").SetActive(false);
  GameManager.Instance.numBoxes = 0;

  StartCoroutine(showNotification(GameObject.Find("Loaded")));
  //notification

  GameObject.Find("BoxSound").audio.Play();
 }


 /// <summary>
 /// pauseStatus is true for about 3 seconds: slide in, 2 seconds visible, slide out, then 1 second.
 /// During that time the controls ignore input and the timer does not update, but the hidden time
 /// is still counted through initialTime.
 /// </summary>
 public IEnumerator showNotification(GameObject gameObj)
 {
  GameManager.Instance.pauseStatus = true;
  animateDialog(gameObj, new Vector3(0, 0, 6));
  yield return new WaitForSeconds(2.0f);
  animateDialog(gameObj, new Vector3(-8, 0, 6));
  yield return new WaitForSeconds(1.0f);
  GameManager.Instance.pauseStatus = false;

 }

 /// <summary>
 /// Moves the object in local coordinates over 0.5 seconds with a bounce; callers pass x 0 to show
 /// it and x -8 to hide it.
 /// </summary>
 public void animateDialog(GameObject gameObj, Vector3 points)
 {
  iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", .5f));

 }

 public void showHelpScreen()
 {
  animateDialog(GameObject.Find("HelpScreen"), new Vector3(0, 0, 6));
 }

 /// <summary>
 /// Repeats the start-up from Start's no-help branch, so the countdown begins only when the help
 /// screen is dismissed.
 /// </summary>
 public void hideHelpScreen()
 {
  animateDialog(GameObject.Find("HelpScreen"), new Vector3(-8, 0, 6));
  GameManager.Instance.countingStatus = true;
  GameManager.Instance.pauseStatus = false;
  GameManager.Instance.gameoverStatus = false;
  GameManager.Instance.startTimer = true;
  initialTime = Time.timeSinceLevelLoad;
  PlayerObj.SendMessage("isGameStarted", true);
  NotificationEnabler();
 }

 /// <summary>
 /// WaitForSeconds uses scaled time, so with timeScale at 0 the final wait does not finish until
 /// time is resumed.
 /// </summary>
 public IEnumerator stopEnvironment()
 {
  Debug.Log("Stop Environment called!");
  AudioListener.pause=true;
  Time.timeScale = 0;
  yield return new WaitForSeconds(1);
 }

 public void resumeEnvironment()
 {
  Time.timeScale = 1;
  AudioListener.pause = false;
 }


 /// <summary>
 /// Called once in Start and again after the pickup in completeWholtask.
 /// </summary>
 public void levelMapIndicator()
 {
  GameManager.Instance.ZoomInOutModifier(GameObject.Find("Pin"), .5f, 15, 1, 15);
 }

 /// <summary>
 /// Loops over Level1 to Level5 and hides every one except the current level.
 /// </summary>
 public void enableLevels()
 {
  for (int x = 1; x <= 5; x++)
  {
   if (x != GameManager.Instance.currentLevel)
   GameObject.Find("Level" + x).SetActive(false);
  }
 }

 /// <summary>
 /// Named as the iTween completion target of the unload rotation, so gameWin comes 2 seconds after
 /// the crane stops.
 /// </summary>
 public IEnumerator AfterRotateBody()
 {
  yield return new WaitForSeconds(2);
  gameWin();

  
 }
}
