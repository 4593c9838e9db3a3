// The three scenes, built in code as the engine would load them: just the objects the scripts look
// up and use, with the inspector values they need. Screen and world share one unit (a pixel).
using UnityEngine;

public static class Scenes
{
    /// <summary>Starts the game on a fresh device: a new run, scene 0 loaded and one frame run.</summary>
    public static void Start()
    {
        // Reset empties objects, saved prefs, input and the store and ad state. The scene list is
        // then refilled in index order, so Application.LoadLevel(1) builds TrackSelect and
        // LoadLevel(2) builds Level.
        Engine.Reset();
        Engine.scenes.Clear();
        Engine.scenes.AddRange(new System.Action[] { Menu, TrackSelect, Level });
        GSSdk.Instance.supportEmail = "support@example.com";
        GSSdk.Instance.bundleIdentifier = "com.example.truck";
        // GameManager lives outside the scenes, and scene loads keep it. It is replaced here so
        // that the previous run's level, timer and flags are gone.
        GameManager.Instance = new GameManager();
        Engine.LoadLevel(0);
        // LoadLevel only builds the objects; this frame is the one that runs their Start and first
        // Update.
        Engine.Frame();
    }

    /// <summary>
    /// With a parent, the coordinates are relative to it, and Transform adds the parent's position.
    /// For example, Level1 at (200, 0, 300) puts its CurrentLevel child at (200, 0, 300).
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var obj = new GameObject(name);
        if (parent != null) obj.transform.parent = parent.transform;
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    /// <summary>
    /// The box is centred on the object and scaled by its localScale. The object is returned so
    /// calls can chain.
    /// </summary>
    static GameObject Box(GameObject obj, float width, float height, float depth = 1)
    {
        obj.AddComponent<Collider>().size = new Vector3(width, height, depth);
        return obj;
    }

    static void Menu()
    {
        foreach (var name in new[] { "HelpScreen", "ExitDialog", "RateUs", "RestoreBtn", "NewUpdate" }) Make(name);
        Make("ModeSelect", -8);
        Make("MainMenu").AddComponent<MainMenuScript>();
        // The IDs are set before any frame runs, so they are already present when the store
        // script's Start reads them.
        Make("Store").AddComponent<SoomlaFoo>().purchaseIDs = new[] { "remove_ads" };
    }

    static void TrackSelect()
    {
        Make("ProgressDialog");
        // Track1 to Track5 are placed 200 apart in one row, at x = 200 to 1000 and y = 360.
        for (int i = 1; i <= 5; i++) Make("Track" + i, 200 * i, 360);
        Make("TrackSelect").AddComponent<SelectionScript>().collection =
            new tk2dSpriteCollectionData { spriteNames = new[] { "track", "level_lock" } };
    }

    static void Level()
    {
        // The truck first, so that its Start has found its pedals before Controlls starts it.
        var player = Make("Player");
        player.AddComponent<Rigidbody>().mass = 1000;
        var car = player.AddComponent<CarController>();
        string[] corners = { "FL", "FR", "RL", "RR" };
        car.wheels = new Transform[4];
        car.tyre = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // The x offset is -1 for even indices and +1 for odd ones (i % 2 * 2 - 1), and z is +2
            // for the first two wheels. That gives FL (-1, 0, 2), FR (1, 0, 2), RL (-1, 0, -2) and
            // RR (1, 0, -2), relative to the player.
            car.wheels[i] = Make("Wheel" + corners[i], i % 2 * 2 - 1, 0, i < 2 ? 2 : -2, player).transform;
            car.wheels[i].gameObject.AddComponent<WheelCollider>();
            car.tyre[i] = Make("Tyre" + corners[i], 0, 0, 0, car.wheels[i].gameObject).transform;
        }
        // Only the two front wheels get disks, and each disk is a child of its wheel.
        car.frdisks = new[] { Make("DiskFL", 0, 0, 0, car.wheels[0].gameObject).transform, Make("DiskFR", 0, 0, 0, car.wheels[1].gameObject).transform };
        car.lights = Make("BrakeLights", 0, 0, -2, player);
        car.lights.SetActive(false);
        Make("Collider_Bottom", 0, 0, 2, player);

        // The controls layer: pedals, gear and steering wheel, picked through "hcamera".
        var controls = Make("ControllsAcc");
        // hcamera sits at z = -10 and casts along +z, so the nearest front face wins. At (1150,
        // 450), the lever's face at z -0.5 (distance 9.5) beats Gear_Base's face at z 0.5
        // (distance 10.5).
        Make("hcamera", 640, 360, -10, controls).AddComponent<Camera>();
        Box(Make("Gas", 1150, 150, 0, controls), 30, 40);
        Box(Make("Break", 900, 150, 0, controls), 20, 20);
        Box(Make("Gearlevel", 1150, 450, 0, controls), 100, 150).AddComponent<Animation>();
        Box(Make("Gear_Base", 1150, 450, 1, controls), 140, 200);
        // The steering wheel's box spans x 100 to 400 and y 50 to 350.
        car.handle = new[] { Box(Make("SteeringWheel", 250, 200, 0, controls), 300, 300).transform };

        var mainCamera = Make("Main_Camera");
        var dialogBox = Make("DialogBox");
        foreach (var name in new[] { "GameOverText", "WinText", "PauseText", "ResumeBtn", "NextButton" }) Make(name, 0, 0, 0, dialogBox);
        var controlls = Make("Controlls").AddComponent<Controlls>();
        controlls.cameraArray = new[] { Make("Camera1", 0, 0, 0, mainCamera), Make("Camera2", 0, 0, 0, mainCamera) };
        foreach (var camera in controlls.cameraArray) camera.AddComponent<Camera>();
        controlls.dashBoard = Make("DashBoard");
        Make("HelpScreen", -8, 0, 6);
        foreach (var name in new[] { "AnimationCamera", "UnloadCamera", "Crane", "IceOnVeh", "Bories", "Boxes",
            "Bricks", "Conccreet", "Pipes", "FuelGuage", "ResettingObject", "Pin", "Luguage", "Loaded" }) Make(name);
        for (int i = 1; i <= 5; i++)
        {
            // Every LevelN gets a child with the same name, CurrentLevel, and LevelN is created
            // just before that child. Find("CurrentLevel") therefore returns the first active one,
            // which is Level1's while it is active.
            Box(Make("CurrentLevel", 0, 0, 0, Make("Level" + i, 200 * i, 0, 300)), 20, 10, 20);
            Make("LevelPre" + i, -8, 0, 6);
            Make("load" + i);
            Make("load1" + i);
        }
        Box(Make("Police", 0, 0, 900), 30, 10, 30);
        Make("craneunload", 0, 0, 0, Make("unloadtruck"));
        Make("Nob", 3.38f, 4.005464f, 6.916002f);
        foreach (var name in new[] { "FuelSound", "GameOverSound", "WinSound", "BoxSound" }) Make(name).AddComponent<AudioSource>();

        // The crane yard, shown when the truck reaches the pickup.
        var yard = Make("Level");
        Make("CraneMove", 1022.25f, 33.33361f, 793.5246f, yard);
        Make("CraneSound", 0, 0, 0, yard).AddComponent<AudioSource>();
        Make("WoodPlateAnim", 0, 0, 0, yard);
        Box(Make("Brick1", 1022.25f, 30, 793.5246f, yard), 2, 2, 2);
        Make("tk2dCameraAnimation").AddComponent<CraneControlls>();

        Make("LevelPins").AddComponent<LevelPins>();
        foreach (var name in new[] { "BankPin", "MallPin", "ParkPin", "PoliceStationPin" }) Make(name);
        var walker = Make("Pedestrian", 0, 0, 100).AddComponent<MovePopulation>();
        walker.destPoint = Make("PedestrianDest", 20, 0, 100);
        walker.time = 10;
    }
}
