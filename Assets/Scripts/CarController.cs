/*
 * Drives a wheel-collider car from on-screen pedals, a gear lever and a drag-to-turn steering
 * wheel, or from device tilt, once isGameStarted(true) has been called. In each Update, input is
 * read first. In the Windows or OSX editor it comes from the mouse, and elsewhere from every
 * touch. Rays are cast through the camera named "hcamera" to find which control object was hit, by
 * name. The resulting gas, brake, gear and steer state, merged with the Controlls dashboard flags,
 * becomes motor, brake and steer values on the four colliders in wheels. The tyre and disk meshes
 * are turned to match. Pause and SetGameOverWithCrash stop that per-frame work.
 */
using UnityEngine;
using System.Collections.Generic; 

public class CarController : MonoBehaviour {

    // Variables List
    public float enginePower = 30f;
    public float maxSteer = 30f;
    /// <summary>
    /// Pixels of wheel drag per degree of steer. Start sets it to 18, so with maxSteer 30 the
    /// handle turns up to 540 degrees while the wheels turn up to 30.
    /// </summary>
    public float divider = 30f;
    public Transform[] frontwheels;
    public Transform[] rearwheels;
    /// <summary>
    /// GetCollider treats indices 0 and 1 as the steered front colliders and 2 and 3 as the
    /// always-driven rear ones. Each entry must carry a WheelCollider.
    /// </summary>
    public Transform[] wheels;
    /// <summary>
    /// Visual front disks, yawed to the front colliders' steer angle each frame.
    /// </summary>
    public Transform[] frdisks;
    /// <summary>
    /// Visual tyres, spun each frame from the matching collider's rpm.
    /// </summary>
    public Transform[] tyre;
    public Transform[] handle;
    private GameObject car;

    public Vector3 Center_of_Mass;
    /// <summary>
    /// Swapped in as the centre of mass only on frames the brake is applied; Update restores
    /// Center_of_Mass at the start of every frame.
    /// </summary>
    public Vector3 Center_of_Mass_Break;

    /// <summary>
    /// power and brake are rebuilt from zero every frame. steer is written only by SteerWheel.
    /// </summary>
    public float power, brake, steer;
    public bool isForwardGear;
    private string gearstring = "Forward";
    private int keypressed;

    private bool isCollisionEnable = true;
    private string previousCollider = string.Empty;

    public GameObject gas;
    public GameObject breakpad;
    public GameObject gear;
    public GameObject gear_base;
    private Camera hcamera;
    private bool front, back;
    private bool apply_gas;
    private bool apply_brakes;
    private bool isPaused;
    private bool animat;
    private CarController carscript;
    private Controlls controlls;
    /// <summary>
    /// fingerId of the touch that took hold of the steering wheel.
    /// </summary>
    int steeringFinger;
    Vector3 v3StartRot;
    Vector2 v2Axis;
    float fStartAngle;
    bool flag = false;

    public GameObject tank;
    Vector2 lastMousePosition;
    /// <summary>
    /// Accumulated handle angle in degrees, clamped to ±maxSteer × divider and reset to 0 on
    /// release.
    /// </summary>
    public float totalRotation;
    bool reachedMaxRotation = false;
    /// <summary>
    /// True while no press is holding the steering wheel.
    /// </summary>
    bool isMouseUp;
    bool touchDown = false;
    int platform;
    RaycastHit hitt;
    public int i;
    //Connecting to lights
    public GameObject lights;
    public GameObject light1;
    public GameObject light2;
    RaycastHit hit;
    RaycastHit hit2;
    Ray ray;
    bool isGameOver = false;
    WheelHit whit;
    public bool isFourWheelDrive;
    bool isGameStart;
    public AudioClip sound_carIdle;
    public AudioSource carIdle_audio;
    public AudioClip crashsound;
    float timeToCollide;
    Texture2D handleTexture;
    // Use this for initialization
    void Start () {

        timeToCollide = Time.timeSinceLevelLoad;
        isCollisionEnable = true;

        rigidbody.centerOfMass = Center_of_Mass;
        isForwardGear = true;
        apply_gas = false;
        apply_brakes = false;
        platform = (int)Application.platform;
        carscript = (CarController)transform.GetComponent("CarController");
        // Update reads this object's flags every frame, so a Controlls instance must exist in the
        // scene.
        controlls = (Controlls)FindObjectOfType(typeof(Controlls));
        isMouseUp = true;
        flag = false;
        isGameStart = false;
        // These are the same names the raycasts in Update compare against. The objects must be
        // active when found, since they are scaled next.
        gas = GameObject.Find("Gas");
        breakpad = GameObject.Find("Break");
        gear = GameObject.Find("Gearlevel");
        gear_base = GameObject.Find("Gear_Base");
        breakpad.transform.localScale = new Vector3(7.5f,7.5f,7f);
        gas.transform.localScale = new Vector3(4f,4f,4f);

        // If several cameras are named "hcamera", the last one wins. Every raycast in Update goes
        // through this camera.
        for (int i = 0; i < Camera.allCamerasCount; i++) {
          if (Camera.allCameras[i].name == "hcamera") {
              hcamera = Camera.allCameras[i];
          }  
        }

        divider = 18f;
        enginePower = 65f;
        // Only a stored value of 1 gives four-wheel drive; a missing key reads as 0 and gives
        // rear-wheel drive.
        isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;
        sound_carIdle  = (AudioClip)Resources.Load("Sounds/Car Idle", typeof (AudioClip));  
        handleTexture  =(Texture2D)Resources.Load("handle", typeof (Texture2D));
        // The looping idle sound starts two seconds after Start. Update raises and lowers its
        // pitch as a rev effect.
        carIdle_audio = gameObject.AddComponent<AudioSource>();
        carIdle_audio.clip = sound_carIdle;
        carIdle_audio.playOnAwake = false;
        carIdle_audio.volume = 1f;
        carIdle_audio.loop = true;
        carIdle_audio.PlayDelayed(2);

    }

    /// <summary>
    /// Shows or hides the pedal and gear controls and opens or closes the gate on all per-frame
    /// driving in Update.
    /// </summary>
    public void isGameStarted(bool str){
        isGameStart = str;
        gas.SetActive(str);
        breakpad.SetActive(str);
        gear.SetActive(str);
        gear_base.SetActive(str);

    }

    // Update is called once per frame
    void Update () {
        if(!isPaused && !isGameOver && isGameStart){
            ray = hcamera.ScreenPointToRay(Input.mousePosition);
            if(Input.touchCount > 0){
                ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
            }
    
            // Every frame the centre of mass and both pedal meshes go back to rest. The power
            // section below tilts a pedal only on frames it is applied.
            rigidbody.centerOfMass = Center_of_Mass;
            gas.transform.localRotation = Quaternion.Euler(90, 180, 0);
            breakpad.transform.localRotation = Quaternion.Euler(90, 180, 0);
    
            power = 0;
            brake = 0;
    
            ///Home Made Controls:
            #region Home_Made_Controls
            if (Input.touchCount == 0) {
                // On a phone or tablet with no finger down, everything is released and the brake
                // lights go off.
                if (platform == (int)RuntimePlatform.IPhonePlayer || platform == (int)RuntimePlatform.Android) {
                    power = 0;
                    brake = 0;
                    apply_brakes = false;
                    apply_gas = false;
                    lights.SetActive(false);
                }
            }
            // touchDown means gas is being held this frame. It is recomputed in whichever branch
            // runs below.
            touchDown = false;
            if (platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor) {
                // The wheel is grabbed only on the button-down frame and released on any frame the
                // button is not held.
                SteerWheel(Input.mousePosition, Input.GetMouseButtonDown(0), !Input.GetMouseButton(0));
                ray = hcamera.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit)) {
                        //applying gas
                        if (Input.GetMouseButton(0) && hit.collider.gameObject.name == "Gas") {
                            apply_gas = true;
                            apply_brakes = false;
                            touchDown = true;
                        }
                        // Brake and gear act only on the press frame. The lever plays the
                        // animation for the direction it is leaving, then flips isForwardGear.
                        if(Input.GetMouseButtonDown(0)){
                            //applying brakes
                            if (hit.collider.gameObject.name == "Break") {
                                apply_brakes = true;
                                apply_gas = false;
                            }
                            if (hit.collider.gameObject.name == "Gearlevel") {
                                 if(isForwardGear){
                                    hit.collider.gameObject.animation.Play("GearDownAnimation");
                                   }else{
                                    hit.collider.gameObject.animation.Play("GearUpAnimation");
                                   }
                                   isForwardGear = !isForwardGear;
                            }
                        }

                        if (Input.GetMouseButtonUp(0)) {
                                if (Physics.Raycast(ray, out hit)) {
                                 //releasing gas
                                 if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break") {
                                        power = 0;
                                        brake = 0;
                                        apply_brakes = false;
                                        apply_gas = false;
                                    }
                                }
                            }
                    }

                // Pitch climbs 0.01 per frame while gas is held, stopping just past 1.4. Without
                // gas it falls 0.02 per frame while above 1. From 1.0, reaching 1.4 takes 40
                // frames and falling back takes about 20.
                if (touchDown) {
                    if (carIdle_audio.pitch <= 1.4f) {
                        carIdle_audio.pitch = carIdle_audio.pitch + 0.01f;
                    }
                }else if (!touchDown) {
                    if (carIdle_audio.pitch > 1 ) {
                        carIdle_audio.pitch = carIdle_audio.pitch - 0.02f;
                    }
                    else if (carIdle_audio.pitch < 0) {
                        carIdle_audio.pitch = 0;    //Set pitch to minamal.
                    }
                }
            }else{
                // Each active touch is handled on its own, so one finger can steer while another
                // works a pedal.
                for (int i = 0; i < Input.touchCount && !isGameOver; i++) {
                        
                        Touch touch = Input.GetTouch(i);
                                ray = hcamera.ScreenPointToRay(touch.position);
                    // The wheel follows the finger that took hold of it.
                    if (isMouseUp ? touch.phase == TouchPhase.Began : touch.fingerId == steeringFinger) {
                        steeringFinger = touch.fingerId;
                        SteerWheel(touch.position, touch.phase == TouchPhase.Began, touch.phase == TouchPhase.Ended);
                    }
                    
                    // Pedals and the gear lever react only on a touch's first frame. Pressing
                    // Break also lights the brake lights.
                    if (touch.phase == TouchPhase.Began) {
                        if (Physics.Raycast(ray, out hit)) {
                            //applying gas
                            if (hit.collider.gameObject.name == "Gas") {
                                apply_gas = true;
                                apply_brakes = false;
                            }
                            //applying brakes
                            if (hit.collider.gameObject.name == "Break") {
                                apply_brakes = true;
                                apply_gas = false;
                                lights.SetActive(true);
                            }
                            if (hit.collider.gameObject.name == "Gearlevel") {
                                 if(isForwardGear){
                                    hit.collider.gameObject.animation.Play("GearDownAnimation");
                                   }else{
                                    hit.collider.gameObject.animation.Play("GearUpAnimation");
                                   }
                                   isForwardGear = !isForwardGear;
                            }
                        }      
                    }
                    // A finger lifted over either pedal releases both pedals and turns the lights
                    // off.
                    if (touch.phase == TouchPhase.Ended) {
                        if (Physics.Raycast(ray, out hit)) {
                         //releasing gas
                         if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break") {
                                lights.SetActive(false);
                                power = 0;
                                brake = 0;
                                apply_brakes = false;
                                apply_gas = false;
                            }
                        }
                    }
                }

                // Second pass: touchDown becomes true if any current touch is over Gas, stopping
                // at the first such touch.
                for (int i = 0; i < Input.touchCount && !isGameOver; i++) {
                    Touch touch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(touch.position);
                    if (Physics.Raycast(ray, out hit)) {
                        if(hit.collider.gameObject.name == "Gas"){
                            touchDown =true;
                            break;
                        }
                    }
                }

                // While gas is touched, pitch rises and gas is re-asserted only while pitch is at
                // most 1.4. Past that, the flag keeps its earlier value.
                if (carIdle_audio.isPlaying && touchDown ) {
                    if (carIdle_audio.pitch <= 1.4f) {
                        carIdle_audio.pitch = carIdle_audio.pitch + 0.01f;
                        apply_gas = true;
                        apply_brakes = false;
                    }
                }else if (carIdle_audio.isPlaying && !touchDown  && carIdle_audio.pitch >= 1) {
                    carIdle_audio.pitch = carIdle_audio.pitch - 0.02f;
                    power = 0;
                    brake = 0;
                    apply_gas = false;
                }
            }
            #endregion
    
            //power configurations; the dashboard's buttons work the same pedals and gear
            if (apply_gas || controlls.isAccelEnabled) {
                gas.transform.localRotation = Quaternion.Euler(65, 180, 0);
                    if (isForwardGear && controlls.isDriveEnabled) { power = 0.6f; } else {
                        power = -0.6f;
                    }
            } else if (apply_brakes || controlls.isBreakEnabled) {
                breakpad.transform.localRotation = Quaternion.Euler(65, 180, 0);
                rigidbody.centerOfMass = Center_of_Mass_Break;
                brake = rigidbody.mass * .09f;
            }
    
            // For example, 0.6 × 65 gives 39 forward, or -39 in reverse.
            power *= enginePower;
    
            // steer angle configurations
            if(PlayerPrefs.GetInt("steering") == 0){
                GetCollider(0).steerAngle = steer;
                GetCollider(1).steerAngle = steer;
            }else{
                GetCollider(0).steerAngle = Input.acceleration.x * 20;
                GetCollider(1).steerAngle = Input.acceleration.x * 20;
            }
    
            // Brake and motor torque
            if (brake > 0) {
                GetCollider(0).brakeTorque = brake;
                GetCollider(1).brakeTorque = brake;
                GetCollider(2).brakeTorque = brake;
                GetCollider(3).brakeTorque = brake;
                GetCollider(0).motorTorque = 0;
                GetCollider(1).motorTorque = 0;
                GetCollider(2).motorTorque = 0;
                GetCollider(3).motorTorque = 0;
            } else {
                GetCollider(0).brakeTorque = 0;
                GetCollider(1).brakeTorque = 0;
                GetCollider(2).brakeTorque = 0;
                GetCollider(3).brakeTorque = 0;
                GetCollider(2).motorTorque = power;
                GetCollider(3).motorTorque = power;
                if (isFourWheelDrive) {
                    GetCollider(0).motorTorque = power;
                    GetCollider(1).motorTorque = power;
                }
            }
    
            //setting the respective tachos and steer values of the wheels
            frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
            frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);
            tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);


            // Collisions are re-enabled once more than 0.5 s has passed since timeToCollide.
            if(Time.timeSinceLevelLoad - timeToCollide > .5f && !isCollisionEnable){
                isCollisionEnable = true;
            }

        }
	}


    /// <summary>
    /// A press that lands on handle[0] takes hold of the steering wheel; dragging it sideways turns
    /// it one degree a pixel, up to maxSteer × divider, and letting go brings it back to straight.
    /// </summary>
    void SteerWheel(Vector2 position, bool pressed, bool released) {
        // The press has to land on handle[0] itself; a press anywhere else leaves the wheel free.
        if (pressed && Physics.Raycast(hcamera.ScreenPointToRay(position), out hitt) && hitt.collider.transform == handle[0]) {
            isMouseUp = false;
            lastMousePosition = position;
        } else if (!isMouseUp) {
            totalRotation = Mathf.Clamp(totalRotation + position.x - lastMousePosition.x, -maxSteer * divider, maxSteer * divider);
            // True only when the clamp is reached exactly, for example at ±540 with maxSteer 30
            // and divider 18.
            reachedMaxRotation = Mathf.Abs(totalRotation) == maxSteer * divider;
            lastMousePosition = position;
            // The final event's movement is counted before the reset, so the wheel snaps back to
            // straight only after it.
            if (released) {
                isMouseUp = true;
                totalRotation = 0;
            }
        }
        // Every handle transform gets the same angle, so several meshes can show one wheel.
        for (int i = 0; i < handle.Length; i++) {
            handle[i].localRotation = Quaternion.Euler(0, 0, totalRotation);
        }
        // With divider 18, a 90-pixel drag gives 90 / 18 = 5 degrees, and the 540 limit gives 30.
        steer = totalRotation / divider;
    }

    public void stopAllSounds(){
           carIdle_audio.Stop();
    } 

    /// <summary>
    /// Looks the WheelCollider up on wheels[n] at every call.
    /// </summary>
    WheelCollider GetCollider(int n) {
        return wheels[n].gameObject.GetComponent<WheelCollider>();
    }

    /// <summary>
    /// Pausing clamps all four wheels with mass × 0.9, which is ten times the pedal brake, and cuts
    /// the drive.
    /// </summary>
    void Pause(bool val) {
        // While paused, Update writes no torques, so this brake holds until Update runs again.
        // That is also true for Pause(false); the next unpaused frame with no brake releases it.
        isPaused = val;
        power = 0;
        brake = 0;
        apply_brakes = false;
        apply_gas = false;
        GetCollider(0).brakeTorque = rigidbody.mass * .9f;
        GetCollider(1).brakeTorque = rigidbody.mass * .9f;
        GetCollider(2).brakeTorque = rigidbody.mass * .9f;
        GetCollider(3).brakeTorque = rigidbody.mass * .9f;
        GetCollider(0).motorTorque = 0;
        GetCollider(1).motorTorque = 0;
        GetCollider(2).motorTorque = 0;
        GetCollider(3).motorTorque = 0;
    }

    /// <summary>
    /// Once true, Update skips all driving, leaving the colliders with their last torques.
    /// </summary>
    void SetGameOverWithCrash(bool val){
        isGameOver = val;
    }

    //touch started must be called fron Update() to work properly
    bool isTouchDown() {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                return true;
            }
        }

        return false;
    }

    // note : touch moved must be called fron Update() to wotk properly
    bool isTouchMoved()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                return true;
            }
        }

        return false;
    }
    // note : touch ended must be called fron Update() to work properly
    bool isTouchEnded()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                return true;
            }
        }

        return false;
    }



}
