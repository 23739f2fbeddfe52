/*
 * Describes, as code, the scenes the player can load. Use fills Player.BuildList with twelve pairs
 * of a scene name and a builder delegate, and each builder creates that scene's GameObjects, adds
 * their scripts and sets the fields those scripts read. Channel is read only when Splashscene1
 * runs, and raceTimes only by Level. Every object is made through Obj, which names, parents, tags
 * and activates it, or through Rect; Manager, Music, Camera, Car and Slide build the groups of
 * objects that several scenes repeat.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The build list: each scene's objects laid out in code, as the Unity editor would have saved
/// them, with the scripts, names, tags and inspector values the scripts rely on. Cars and panels are
/// plain objects; art and sounds are blank placeholders named after what they stand for.
/// </summary>
public static class BuildList
{
    /// <summary>The store channel that splashscene1's Constant is given.</summary>
    public static Constant.QuDaoType Channel = Constant.QuDaoType.TEST;

    /// <summary>The race levels' countdown, as their description texts give it.</summary>
    static readonly float[] raceTimes = { 80, 120, 180, 200, 100 };

    /// <summary>
    /// Builders are stored as delegates, so nothing is created here; a scene's objects appear only
    /// when its delegate is invoked. Levels 1 to 5 share Level, told apart by the number each
    /// lambda passes.
    /// </summary>
    public static void Use()
    {
        // AddComponent returns the component, so on the Loading entry .gameObject leads back to
        // the same LoadingScene object, which then also gets a sound source that starts disabled.
        Player.BuildList = new (string, System.Action)[]
        {
            ("splashscene1", Splashscene1),
            ("Home", Home),
            ("Garage", Garage),
            ("Level1", () => Level(1)),
            ("Level2", () => Level(2)),
            ("Level3", () => Level(3)),
            ("Level4", () => Level(4)),
            ("Level5", () => Level(5)),
            ("FreeRide", FreeRide),
            ("Loading", () => Obj("LoadingScene").AddComponent<LoadingScene>().gameObject.AddComponent<AudioSource>().enabled = false),
            ("Splash", () => Obj("splashscene").AddComponent<splashscene>()),
            ("End", End),
        };
    }

    static void Splashscene1()
    {
        GameObject node = Obj("RewardNode");
        RewardNode reward = node.AddComponent<RewardNode>();
        Constant constant = node.AddComponent<Constant>();
        // Channel is read when this builder runs, not when Use runs, so a value set before the
        // scene is built still takes effect.
        constant.qudao = Channel;
        constant.videoRewarded = new UnityEvent();
        constant.videoRewarded.AddListener(reward.RewardSuccess);
        Obj("Levelloader").AddComponent<Levelloader>();
    }

    static void Home()
    {
        UIController ui = Manager();
        ui.MainMenuPanel = Obj("MainMenuPanel", ui.transform);
        ui.QuitPanel = Obj("QuitPanel", ui.transform);
        ui.SettingPanel = Obj("SettingPanel", ui.transform);
        // SettingPanel must be assigned before this line, since the sound and music buttons are
        // parented to its transform.
        ui.SoundButton = Obj("SoundButton", ui.SettingPanel.transform);
        ui.SoundButton.AddComponent<Image>();
        ui.MusicButton = Obj("MusicButton", ui.SettingPanel.transform);
        ui.MusicButton.AddComponent<Image>();
        ui.SoundOnImage = Art<Sprite>("SoundOn");
        ui.SoundOffImage = Art<Sprite>("SoundOff");
        ui.MusicOnImage = Art<Sprite>("MusicOn");
        ui.MusicOffImage = Art<Sprite>("MusicOff");

        GameObject menu = Obj("Menu");
        menu.AddComponent<MyMenu>();
        // TeachPanel starts inactive under the manager, so GameObject.Find and tag searches skip
        // it until it is switched on.
        menu.AddComponent<MyButtonClick>().TeachPanel = Obj("TeachPanel", ui.transform, active: false);
        menu.AddComponent<ButtonClick>();

        LocalizationImage title = Obj("TitleImage", ui.MainMenuPanel.transform).AddComponent<LocalizationImage>();
        title.gameObject.AddComponent<Image>();
        title.zh = Art<Sprite>("title_zh");
        title.en = Art<Sprite>("title_en");
        // Rect rather than Obj, so the object carries a RectTransform and
        // GetComponent<RectTransform> on the next line is not null; on an Obj object it would be.
        GameObject scroll = Rect("ScrollPanel", ui.MainMenuPanel.transform);
        scroll.GetComponent<RectTransform>().anchoredPosition = new Vector2(-300, 0);
        scroll.AddComponent<TouchScroll>();

        GameObject car = Obj("DemoCar");
        car.AddComponent<RCCCarControllerV2>();
        // Camera() builds a separate RCCMainCamera object, and MenuReloader is handed that
        // GameObject, not its camera component.
        car.AddComponent<MenuReloader>().MainCam = Camera();
        Obj("Ground", tag: "Ground");
    }

    static void Garage()
    {
        GameObject store = Obj("StoreManager");
        // The clip sits on a disabled source, and the same clip is handed to StoreManager below.
        AudioSource click = store.AddComponent<AudioSource>();
        click.clip = Art<AudioClip>("LevelSelectSound");
        click.enabled = false;
        StoreManager s = store.AddComponent<StoreManager>();
        s.LevelSelectSound = click.clip;
        s.MusicController = Music();
        s.CarsParent = Obj("CarsParent");
        // Five inactive cars, Car0 to Car4, under CarsParent; itemsPrice and ActiveItemIndicator
        // are also five long, so at index 0 the price is 0 and at index 4 it is 40000.
        s.forSaleItems = Enumerable.Range(0, 5).Select(i => Obj("Car" + i, s.CarsParent.transform, active: false)).ToArray();
        s.itemsPrice = new[] { 0, 10000, 20000, 30000, 40000 };
        s.mainPanel = Obj("MainPanel");
        Transform main = s.mainPanel.transform;
        s.ActiveItemIndicator = Enumerable.Range(0, 5).Select(i => Obj("Indicator" + i, main).AddComponent<Image>()).ToArray();
        s.PriceImage = Obj("PriceImage", main);
        s.PriceImage.AddComponent<CanvasGroup>();
        s.price = Label("PriceText", main);
        s.totalEarnedCash = Label("TotalCashText", main);
        s.buyButton = Obj("BuyButton", main);
        s.playButton = Obj("PlayButton", main);
        // These three panels start inactive, so they and everything under them, such as ModeGlow,
        // LevelGlow and the level buttons, are inactive in the hierarchy and missed by
        // GameObject.Find.
        s.LessCashUIPanel = Obj("LessCashPanel", active: false);
        s.modeSelectionPanel = Obj("ModeSelectionPanel", active: false);
        s.modeGlow = Rect("ModeGlow", s.modeSelectionPanel.transform);
        s.LevelSelectionPanel = Obj("LevelSelectionPanel", active: false);
        Transform levels = s.LevelSelectionPanel.transform;
        s.levelGlow = Rect("LevelGlow", levels);
        s.lockButton = Obj("LockButton", levels);
        s.raceButton = Obj("RaceButton", levels);
        s.Letsgo = Obj("Letsgo", levels);
    }

    static void Level(int number)
    {
        UIController ui = Manager();
        // Level's panels go under a Canvas object of its own rather than under the manager, as
        // they do in Home and FreeRide.
        Transform canvas = Obj("Canvas").transform;
        ui.GamePlayPanel = Obj("GamePlayPanel", canvas);
        Transform play = ui.GamePlayPanel.transform;
        // The gameplay panel stays active but is made invisible through a CanvasGroup alpha of 0.
        ui.GamePlayPanel.AddComponent<CanvasGroup>().alpha = 0;
        ui.PausePanel = Obj("PausePanel", canvas);
        ui.LevelFailedPanel = Obj("LevelFailedPanel", canvas);
        foreach (string text in new[] { "MissionRewardText", "overtakesText", "totalCashText" })
            Label(text, ui.LevelFailedPanel.transform);
        ui.LevelCompletedPanel = Obj("LevelCompletedPanel", canvas);
        ui.selectionControl = Obj("SelectionControl", canvas);
        ui.brake = Obj("Brake", play, active: false);
        ui.tiltbrake = Obj("TiltBrakePosition", play).transform;
        ui.tiltbrake.localPosition = new Vector3(-400, -200, 0);

        LevelManager level = Obj("LevelManager").AddComponent<LevelManager>();
        level.gameObject.AddComponent<AudioSource>().enabled = false;
        level.DescriptionPanel = Obj("DescriptionPanel", canvas, active: false);
        // DescText's own flag is set, but it sits under an inactive panel, so it is inactive in
        // the hierarchy.
        level.DescText = Label("DescText", level.DescriptionPanel.transform);
        level.DescText.text = "Reach the finish line ahead of your rivals";
        level.gameplayPanel = ui.GamePlayPanel;
        level.countpanel = Obj("CountPanel", canvas, active: false);
        // The four count clips are placeholders named in play order, count3 first and go last.
        level.startSound = new[] { "count3", "count2", "count1", "go" }.Select(Art<AudioClip>).ToArray();
        level.MainCamera = Camera();
        level.MainCamera.AddComponent<MotionBlur>().enabled = false;

        RaceManager race = Obj("RaceManager").AddComponent<RaceManager>();
        race.totalCheckPoints = 5;
        // number is 1 to 5 from the build list; Level(3) takes raceTimes[2], 180. A number outside
        // that range would throw IndexOutOfRangeException.
        race.totalTime = raceTimes[number - 1];
        // Only level 4 gets two laps; its reward, like every level's, is 1000 times the number, so
        // 4000.
        race.totalLaps = number == 4 ? 2 : 1;
        race.levelClearedReward = 1000 * number;
        race.positionText = Label("PositionText", play);
        race.currentLapText = Label("CurrentLapText", play);
        race.totalLapText = Label("TotalLapText", play);
        race.timerBg = Obj("TimerBg", play);
        race.timerText = Label("TimerText", race.timerBg.transform);
        race.boostPickups = Enumerable.Range(1, 3).Select(i => Obj("NosPickup" + i, tag: "NosPickup")).ToArray();
        Obj("NosBoost", play);
        Obj("NosBar", play).AddComponent<Image>().fillAmount = 0;
        Label("KMH Label", play).text = "0";
        Obj("NatureLines", play);
        Obj("Respawn", play).AddComponent<Button>().interactable = false;
        GameObject wrongWay = Obj("WrongDirectionImage", play, active: false);
        GameObject completed = Obj("levelcompleted", canvas, active: false);
        GameObject gameOver = Obj("gameover", canvas, active: false);

        // Five inactive player cars; car i gets maxspeed 200 + 20i, so 200 for the first and 280
        // for the fifth, and the same index fills steer, playerVehicles and ui.steer to ui.steer5.
        RCCCarControllerV2[] steer = new RCCCarControllerV2[5];
        level.playerVehicles = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject car = Car("PlayerCar", 200 + 20 * i, "Player");
            car.SetActive(false);
            steer[i] = car.GetComponent<RCCCarControllerV2>();
            car.AddComponent<PlayerScript>().WrongDirectionImage = wrongWay;
            car.AddComponent<PlayerCarExtraEffects>();
            car.AddComponent<finishcollider>().levelcompleted = completed;
            foreach (string wheel in new[] { "Wheel_RL1", "Wheel_RR1", "Wheel_RL1F", "Wheel_RR1F" })
            {
                GameObject w = Obj(wheel, car.transform);
                // Wheels whose names end in F (Wheel_RL1F, Wheel_RR1F) get a disabled renderer;
                // the other two keep theirs on. Every TyreRotate starts disabled.
                w.AddComponent<MeshRenderer>().enabled = !wheel.EndsWith("F");
                w.AddComponent<TyreRotate>().enabled = false;
            }
            level.playerVehicles[i] = car;
        }
        ui.steer = steer[0];
        ui.steer2 = steer[1];
        ui.steer3 = steer[2];
        ui.steer4 = steer[3];
        ui.steer5 = steer[4];

        // Three spawn points tagged Respawn, placed at z 0, 150 and 300; each opponent is handed
        // only the first.
        GameObject[] spawns = Enumerable.Range(1, 3).Select(i => Obj("SpawnPoint" + i, tag: "Respawn")).ToArray();
        for (int i = 0; i < 3; i++)
            spawns[i].transform.position = new Vector3(0, 0, 150 * i);
        // One array is assigned to both LevelManager and RaceManager, so both see the same three
        // opponents, each with maxspeed 180 and the Untagged tag.
        level.opponentVehicles = race.opponentVehicles = Enumerable.Range(1, 3).Select(i =>
        {
            GameObject car = Car("Opponent" + i, 180, "Untagged");
            car.AddComponent<OpponentScript>();
            car.AddComponent<opponentRespawn>().spawnPoints = new[] { spawns[0] };
            car.AddComponent<enemyfinishcollider>().gameover = gameOver;
            return car;
        }).ToArray();

        // Checkpoints are named 1 to totalCheckPoints and placed 100 apart on z; with 5, object 1
        // is tagged startingpoint, object 5 endingpoint and 2 to 4 CheckPoint.
        for (int i = 1; i <= race.totalCheckPoints; i++)
        {
            GameObject point = Obj(i.ToString(), tag: i == 1 ? "startingpoint" : i == race.totalCheckPoints ? "endingpoint" : "CheckPoint");
            point.transform.position = new Vector3(0, 0, 100 * i);
        }
        // startcollider is also tagged CheckPoint, so a search by that tag finds four objects, not
        // three.
        Obj("startcollider", tag: "CheckPoint").AddComponent<BoxCollider>().isTrigger = true;
        Obj("finish", tag: "finish");
        Obj("Ground", tag: "Ground");
        Obj("JumpZone").AddComponent<JumpChecker>();
        rotatecamera turn = Obj("Camera1").AddComponent<rotatecamera>();
        // Camera1 refers to its own object, and CameraMain to the RCCMainCamera built above.
        turn.Camera1 = turn.gameObject;
        turn.CameraMain = level.MainCamera;
        Obj("TimeCheck").AddComponent<timecheck>().timeText = Label("TimeScaleText", play);
        Obj("MyGame").AddComponent<MyGame>();
    }

    static void FreeRide()
    {
        UIController ui = Manager();
        ui.GamePlayPanel = Obj("GamePlayPanel", ui.transform);
        ui.PausePanel = Obj("PausePanel", ui.transform);
        // The practice panel fills the LevelFailedPanel slot, and the same object is given to
        // practicemode below.
        ui.LevelFailedPanel = Obj("PracticePanel", ui.transform);

        // Two identical slides are built: the first is taken out of the scene by Player.Remove and
        // handed to FreeRideScript.freeSlide, while the second stays in the scene.
        GameObject prefab = Slide();
        Player.Remove(prefab);
        Slide();
        GameObject car = Car("FreeRideCar", 200, "Player");
        car.AddComponent<FreeRideScript>().freeSlide = prefab;
        car.AddComponent<practicemode>().practicePanel = ui.LevelFailedPanel;
        car.AddComponent<distanceMeasure>();
        Obj("end");
        Obj("Ground", tag: "Ground");
        GameObject terrain = Obj("Terrain");
        terrain.AddComponent<Terrain>().height = 5;
        Obj("Walker", terrain.transform).AddComponent<test>();
    }

    static void End()
    {
        Obj("Myfinish").AddComponent<Myfinish>();
        Obj("loadNext").AddComponent<loadNext>();
    }

    /// <summary>The Manager object with its UIController and sound source, and the MusicController.</summary>
    static UIController Manager()
    {
        GameObject manager = Obj("Manager");
        manager.AddComponent<AudioSource>().enabled = false;
        UIController ui = manager.AddComponent<UIController>();
        // MainSceneName matches the Home entry of the build list.
        ui.MainSceneName = "Home";
        ui.ButtonClickSound = Art<AudioClip>("ButtonClickSound");
        ui.finishImage = Obj("FinishImage", manager.transform, active: false);
        // Each call makes a new MusicController, but it is not returned; only the UIController
        // goes back to the caller.
        Music();
        return ui;
    }

    static GameObject Music()
    {
        GameObject music = Obj("MusicController");
        AudioSource source = music.AddComponent<AudioSource>();
        source.clip = Art<AudioClip>("Music");
        source.enabled = false;
        return music;
    }

    static GameObject Camera()
    {
        // Each call makes a new object named RCCMainCamera; Home and Level call it once each.
        GameObject camera = Obj("RCCMainCamera");
        camera.AddComponent<RCCCarCamera>().enabled = false;
        return camera;
    }

    static GameObject Car(string name, float maxspeed, string tag)
    {
        GameObject car = Obj(name, tag: tag);
        // Every car starts with all rigidbody motion frozen and an engineTorque of 2000; only the
        // name, maxspeed and tag vary between calls.
        car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        car.AddComponent<BoxCollider>();
        RCCCarControllerV2 controller = car.AddComponent<RCCCarControllerV2>();
        controller.maxspeed = maxspeed;
        controller.engineTorque = 2000;
        return car;
    }

    /// <summary>A stretch of free-ride track with its end marker and the trigger that asks for the next.</summary>
    static GameObject Slide()
    {
        GameObject slide = Obj("FreeRideSlide");
        // NextCol lies 150 and LastPoint 200 along z from the slide's origin, both as local
        // positions, so they move with the slide.
        Obj("NextCol", slide.transform).transform.localPosition = new Vector3(0, 0, 150);
        Obj("LastPoint", slide.transform).transform.localPosition = new Vector3(0, 0, 200);
        return slide;
    }

    /// <summary>A UI object, placed by a RectTransform.</summary>
    static GameObject Rect(string name, Transform parent)
    {
        // Unlike Obj, the tag and active flag are left at GameObject's defaults.
        GameObject ui = new GameObject(name, typeof(RectTransform));
        ui.transform.parent = parent;
        return ui;
    }

    static GameObject Obj(string name, Transform parent = null, string tag = "Untagged", bool active = true)
    {
        // A null parent leaves the object at the root; the tag and active flag are set after
        // construction, so an inactive object is created active and then switched off.
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.tag = tag;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>A blank placeholder for a sprite or sound.</summary>
    static T Art<T>(string name) where T : Object, new()
    {
        // T needs a public parameterless constructor; the result carries only its name, no data.
        return new T { name = name };
    }
}
