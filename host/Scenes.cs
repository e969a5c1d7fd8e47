/*
 * Registers a builder for each scene the game loads by name, and each builder rebuilds that
 * scene's objects, components and Inspector fields in code. Register must run before the first
 * SceneManager.LoadScene, because the scene manager looks the builder up when it carries out the
 * requested load at the end of a frame. The builders share a few helpers: Make creates and places
 * an object, Label adds a text component, Placeholders fills art and sound fields, and Curtain
 * adds the fade object that Program.Frame looks up by the name Curtain. Tutorial reuses Game, so
 * each builder ends up with exactly one curtain.
 */
using System.Reflection;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, as its scene file would: the objects, named and tagged as the
/// scripts look them up, their components and the fields the Inspector would set. Art and sound
/// are blank, named placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Keys are the exact names the game passes to LoadScene, including the spelling
        // challangesScene; the builders dictionary matches them without regard to case.
        SceneManager.builders["menuScene"] = Menu;
        SceneManager.builders["modeScene"] = Mode;
        SceneManager.builders["storyScene"] = Story;
        SceneManager.builders["challangesScene"] = Challanges;
        SceneManager.builders["GameScene"] = Game;
        SceneManager.builders["tutorialScene"] = Tutorial;
        SceneManager.builders["scoreScene"] = Score;
        SceneManager.builders["havenScene"] = Haven;
    }

    /// <summary>
    /// The parent is set before SetActive, and the active flag applies to the new object itself.
    /// The tag defaults to Untagged, so only objects given a tag here can be found by tag.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        if (parent != null) gameObject.transform.SetParent(parent.transform);
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Fills each public AudioClip and Sprite field with a placeholder named after the field.
    /// </summary>
    static T Placeholders<T>(T component)
    {
        // typeof(T) is the type known where the call is written, so the generic argument at the
        // call site decides which public fields are seen. For example,
        // Placeholders(shop.AddComponent<ShopManager>()) fills ShopManager's public AudioClip and
        // Sprite fields. Fields of any other type are left alone. Returning the component lets a
        // caller chain one more field assignment onto the call.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(AudioClip)) field.SetValue(component, new AudioClip { name = field.Name });
            if (field.FieldType == typeof(Sprite)) field.SetValue(component, new Sprite { name = field.Name });
        }
        return component;
    }

    /// <summary>
    /// Creates a new root object named name that holds only a TMP_Text, for script fields that keep
    /// a reference to a text.
    /// </summary>
    static TMP_Text Label(string name)
    {
        return Make(name).AddComponent<TMP_Text>();
    }

    static void Curtain()
    {
        // Every builder except Tutorial calls this first. Program.Frame finds the object by the
        // name Curtain on each frame and raises OnFadeComplete once its animator's fadeOut is set.
        var curtain = Make("Curtain", "Curtain");
        curtain.AddComponent<Animator>();
        curtain.AddComponent<SceneTransition>();
    }

    static void Menu()
    {
        Curtain();
        // Music and the four sound toggles are tagged with their own names, so scripts can find
        // them by tag as well as by name.
        var music = Make("Music", "Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>();
        Placeholders(Make("Settings").AddComponent<SceneTransitions>());
        foreach (string toggle in new[] { "SoundOn", "SoundOff", "MusicOn", "MusicOff" })
            Make(toggle, toggle).AddComponent<SelfCheck>();
        var title = Label("Title");
        title.text = "Ahoy!";
        title.gameObject.AddComponent<VertexShakeB>();
        Make("Ads").AddComponent<AdmobManager>();
    }

    static void Mode()
    {
        Curtain();
        var drawers = Make("Drawers").AddComponent<ModeDrawerManager>();
        drawers.drawerTop = Make("DrawerTop").AddComponent<Animator>();
        drawers.drawerMiddle = Make("DrawerMiddle").AddComponent<Animator>();
        drawers.drawerBottom = Make("DrawerBottom").AddComponent<Animator>();
        Make("Carousel").AddComponent<Carousel>();
        Make("Challanges").AddComponent<ChallangesButtons>();
    }

    static void Story()
    {
        Curtain();
        var campaign = Make("Campaign");
        // The Animator sits on the same object as the manager and is handed to it directly.
        campaign.AddComponent<CampainManager>().animator = campaign.AddComponent<Animator>();
        Make("Level").AddComponent<LevelManager>();
    }

    static void Challanges()
    {
        Curtain();
        Make("Challanges").AddComponent<ChallangesButtons>();
    }

    static void Game()
    {
        Curtain();
        var boat = Make("Boat");
        var logic = boat.AddComponent<PlayerLogic>();
        var movement = boat.AddComponent<Movement>();
        boat.AddComponent<ParticleSystem>();
        // Movement and PlayerLogic share one Animator instance, so a parameter set through either
        // one is seen by the other.
        movement.animator = logic.boatAnimator = boat.AddComponent<Animator>();
        // Both hull sides are children tagged Player, placed half a unit to the left and right of
        // the boat, and each has its own collider.
        movement.leftSide = Make("LeftSide", "Player", boat);
        movement.leftSide.transform.localPosition = new Vector3(-0.5f, 0, 0);
        movement.leftSide.AddComponent<CircleCollider2D>();
        movement.rightSide = Make("RightSide", "Player", boat);
        movement.rightSide.transform.localPosition = new Vector3(0.5f, 0, 0);
        movement.rightSide.AddComponent<CircleCollider2D>();
        var camera = Make("Camera", parent: boat);
        camera.AddComponent<Camera>();
        var cameraScript = camera.AddComponent<CamaraScript>();
        var spawner = Make("Spawner", parent: boat).AddComponent<EnemySpawner>();

        var wheel = Make("Wheel");
        // SteeringWheel.Start adds an EventTrigger to the object of this Image, which is Wheel
        // itself. That is why the host's press, drag and release commands on Wheel reach the
        // wheel.
        wheel.AddComponent<SteeringWheel>().steeringWheelUI = wheel.AddComponent<Image>();
        movement.engineSlider = Make("EngineSlider").AddComponent<Slider>();
        // maxValue must be raised before value is set. The slider clamps its value to
        // minValue..maxValue, so with the default maximum of 1, setting 3 first would store 1.
        movement.engineSlider.maxValue = 10;
        movement.engineSlider.value = 3;
        cameraScript.cameraSlider = Make("CameraSlider").AddComponent<Slider>();
        var knob = Make("EngineKnob");
        knob.transform.position = new Vector3(-60, 0, 0);
        knob.AddComponent<EngineKnob>().engineKnobUI = knob.AddComponent<Image>();

        logic.pointsText = Label("Points");
        logic.passangerText = Label("Passangers");
        logic.fuelText = Label("Fuel");
        logic.fragText = Label("Frags");
        logic.slowedTimeBorderLine = Make("SlowedTimeBorder").AddComponent<Image>();
        logic.doublePointsBorderLine = Make("DoublePointsBorder").AddComponent<Image>();
        logic.invincibleBorderLine = Make("InvincibleBorder").AddComponent<Image>();
        logic.compass = Make("Compass");
        logic.frag = Make("Frag", active: false);
        logic.barrage = Make("Barrage");
        logic.overloadSign = Make("OverloadSign");
        logic.map1 = Make("Map1");
        logic.map2 = Make("Map2");
        logic.map3 = Make("Map3");
        logic.map4 = Make("Map4");
        logic.crimsonRed = new Color(0.86f, 0.08f, 0.24f);

        var shouts = Make("Shouts");
        // Placeholders returns the ShoutManager, so its shout source can be assigned in the same
        // statement. The Animator added next sits on the same Shouts object.
        Placeholders(shouts.AddComponent<ShoutManager>()).shout = shouts.AddComponent<AudioSource>();
        shouts.AddComponent<Animator>();

        // Prefabs: an inactive parent keeps them still; a clone lands at root, active.
        var prefabs = Make("Prefabs", active: false);
        // Each effect prefab carries a sound source and an AutoDestroy with time 1, and is
        // parented under the inactive Prefabs object.
        GameObject Effect(string name, string tag = "Untagged")
        {
            var effect = Make(name, tag, prefabs);
            effect.AddComponent<AudioSource>();
            effect.AddComponent<AutoDestroy>().time = 1;
            return effect;
        }
        GameObject drown = Effect("DrownEffect"), climb = Effect("ClimbEffect"), destroy = Effect("DestroyEffect"), pickup = Effect("PickupEffect");
        // The torpedo is built as an effect too, but it is tagged LethalSharkedo and given a
        // collider of radius 5, ten times the default 0.5.
        var torpedo = Effect("SharkedoTorpedo", "LethalSharkedo");
        torpedo.AddComponent<CircleCollider2D>().radius = 5;
        // Each spawnable is named and tagged with the same word. All of them are wired to the one
        // shared torpedo and the same four effect prefabs, so changing an effect here changes it
        // for every enemy and pickup.
        GameObject Spawnable(string tag)
        {
            var spawnable = Make(tag, tag, prefabs);
            var enemy = spawnable.AddComponent<EnemyMovement>();
            enemy.animator = spawnable.AddComponent<Animator>();
            spawnable.AddComponent<CircleCollider2D>();
            enemy.sharkedoTorpedo = torpedo;
            enemy.drownEffect = drown;
            enemy.climbEffect = climb;
            enemy.destroyEffect = destroy;
            enemy.pickupEffect = pickup;
            return spawnable;
        }
        spawner.swimmer = Spawnable("Swimmer");
        spawner.surfer = Spawnable("Surfer");
        spawner.windSurfer = Spawnable("Windsurfer");
        spawner.sandTimer = Spawnable("Sandtimer");
        spawner.doublePoints = Spawnable("Doublepoints");
        spawner.invincible = Spawnable("Invincible");
        spawner.coinCollectible = Spawnable("Coincollectible");
        spawner.fuelCollectible = Spawnable("Fuelcollectible");
        spawner.reset = Spawnable("Reset");
        spawner.sharkedo = Spawnable("Sharkedo");
    }

    static void Tutorial()
    {
        // Builds the full game scene first, curtain included, and then adds the tutorial on top.
        // Calling Curtain here as well would add a second object named Curtain.
        Game();
        var tutorial = Make("Tutorial");
        tutorial.AddComponent<TMP_Text>();
        tutorial.AddComponent<Animator>();
        var manager = tutorial.AddComponent<TutorialManager>();
        // These objects are looked up by name while they are still active, before the loop below
        // hides them, since Unity's GameObject.Find skips inactive objects.
        manager.wheel = GameObject.Find("Wheel");
        manager.lunete = GameObject.Find("CameraSlider");
        manager.engine = GameObject.Find("EngineSlider");
        manager.orientation = Make("Orientation");
        foreach (var hidden in new[] { manager.wheel, manager.lunete, manager.engine, manager.orientation })
            hidden.SetActive(false);
        // One sits 100 units below the origin and has a collider. The host's tap command sends
        // OnMouseDown to it by name.
        var one = Make("One");
        one.transform.position = new Vector3(0, -100, 0);
        one.AddComponent<one>();
        one.AddComponent<CircleCollider2D>();
    }

    static void Score()
    {
        Curtain();
        var score = Make("Score").AddComponent<ScoreSceneManager>();
        score.scoreSceneText = Label("ScoreText");
        score.coinsEarned = Label("CoinsEarned");
        score.trophy = Make("Trophy");
        score.trophy.AddComponent<Animator>();
        score.exitButton = Make("Exit", active: false);
        score.retryButton = Make("Retry", active: false);
        Make("Ads").AddComponent<AdmobManager>();
    }

    static void Haven()
    {
        Curtain();
        var shop = Make("Shop");
        // Placeholders fills the shop's clip and sprite fields before the remaining references are
        // set by hand.
        var manager = Placeholders(shop.AddComponent<ShopManager>());
        manager.audio = shop.AddComponent<AudioSource>();
        manager.coinAmount = Make("Coins").AddComponent<Text>();
        manager.goldIngots = Make("Ingots").AddComponent<Text>();
        manager.papyrus = Make("Papyrus").AddComponent<Animator>();
        manager.colorChooser = Make("ColorChooser", active: false);
        // Each button's label for each saved value of its item.
        var items = new[]
        {
            "DeepTank:300,300,400,500,1000,MAX", "Compass:300,OWNED", "FragCounter:300,OWNED",
            "Achievements:1000,OWNED", "RescueBoat:FREE,SELECTED", "Kayak:3000,OWNED,SELECTED",
            "Luxury:3000,OWNED,SELECTED", "DarkPearl:11500,OWNED,SELECTED",
            "DoublePoints:300,400,500,1000,MAX", "SlowedTime:300,400,500,1000,MAX",
            "Invincible:300,300,400,500,1000,MAX", "Sharkedo:1000,OWNED",
            "Capacity:300,300,400,500,1000,MAX", "PlainSea:FREE,SELECTED",
            "RoughSea:1500,OWNED,SELECTED", "WaterHell:5000,OWNED,SELECTED",
        };
        // The text before the colon names the button's object, which StoreAidButton uses as its
        // saved key. The rest becomes states, indexed by the saved value. For example,
        // Compass:300,OWNED gives the states 300 and OWNED, so a saved 0 shows 300 and a saved 1
        // shows OWNED.
        foreach (string item in items)
        {
            var button = Make(item.Split(':')[0]).AddComponent<StoreAidButton>();
            button.label = button.gameObject.AddComponent<Text>();
            button.states = item.Split(':')[1].Split(',');
        }
        var preview = Make("BoatPreview");
        preview.AddComponent<Image>();
        // BoatUI gets named placeholder sprites and clips, and it shares its object with an Image.
        Placeholders(preview.AddComponent<BoatUI>());
    }
}
