/*
 * Builds each scene's objects in code for the engine's BuildScene hook: PreMain gives the title,
 * Main the menu with seven level pages and a settings panel, and any name from 1 to 7 one shared
 * level laid out along x. Add attaches a component and, on scripts, fills each public Sprite and
 * AudioClip field with a blank one named after the field, so builders can read such fields right
 * after Add. KeepOnFloor runs after physics each frame and turns the robot's height into contacts
 * with the floor. Prefabs are built like scene objects and then taken out of the scene's root
 * list.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Builds in code the objects that each scene's scripts look up, under the names and tags
// in their strings; sprites and clips are blank placeholders named after the fields they fill.
public static class Scenes
{
    /// <summary>
    /// Every name from "1" to "7" builds the same level; any other, such as "8" or "10", prints a
    /// line and leaves the scene empty, since the frame has already destroyed the old objects.
    /// </summary>
    public static void Build(string name)
    {
        if (name == "PreMain")
        {
            Title();
        }
        else if (name == "Main")
        {
            Menu();
        }
        else if (name.Length == 1 && name[0] >= '1' && name[0] <= '7')
        {
            Level();
        }
        else
        {
            Console.WriteLine("no scene " + name);
        }
    }

    // The robot rests on the floor at y = 0: landing there is the floor's collision enter, leaving it the exit.
    public static void KeepOnFloor()
    {
        // Both are looked up every frame; the title and menu have neither, so there this does
        // nothing.
        GameObject robot = GameObject.FindWithTag("Player");
        GameObject floor = GameObject.Find("Floor");
        if (robot == null || floor == null)
        {
            return;
        }
        // Sinking to y = 0 or below snaps the robot back to 0 and clears downward speed but keeps
        // upward speed, so a jump can lift off; standing still, the 0.196 drop gravity adds each
        // frame is undone each frame. Touch and Leave act only on a change, so one Enter goes out
        // per landing and one Exit per takeoff.
        if (robot.transform.position.y <= 0)
        {
            Rigidbody2D body = robot.GetComponent<Rigidbody2D>();
            robot.transform.position = new Vector3(robot.transform.position.x, 0, 0);
            body.velocity = new Vector2(body.velocity.x, Math.Max(body.velocity.y, 0));
            EngineLoop.Touch(robot, floor);
        }
        else
        {
            EngineLoop.Leave(robot, floor);
        }
    }

    static void Title()
    {
        Add<Language>(Thing("Language"));
        GameObject canvas = Ui("Canvas", null);
        PreMain title = Add<PreMain>(canvas);
        Image button = Picture("Button", canvas);
        // The title script's sprite field already holds the placeholder Add gave it.
        button.sprite = title.ReleasedButton;
        title.ButtonStartText = Label("Text", button.gameObject);
    }

    static void Menu()
    {
        Add<Language>(Thing("Language"));
        Add<SoundSet>(Thing("SoundSet"));
        // A plain object named EventSystem carries an AudioSource with a clip named Click and
        // nothing else.
        Add<AudioSource>(Thing("EventSystem")).clip = new AudioClip { name = "Click" };
        GameObject canvas = Ui("Canvas", null);
        Main menu = Add<Main>(canvas);
        Picture("SettingsButton", canvas).sprite = menu.SettingsReleased;
        menu.NewsLine = Label("NewsLine", canvas);
        for (int n = 1; n <= 7; n++)
        {
            // Only the first level page starts active; the engine runs no Start or Update for
            // scripts under an inactive object.
            GameObject page = Ui("LevelUI" + n, canvas, n == 1);
            // Each name must match a public field of Main, or GetField returns null and SetValue
            // throws.
            typeof(Main).GetField("LevelUI" + n).SetValue(menu, page);
            GameObject card = Ui("Level" + n, page);
            Label("Difficult", card);
            Label("LevelNumber", card);
            Image play = Picture("ButtonPlay", card);
            play.sprite = menu.LevelReleased;
            Label("TextPlay", play.gameObject);
            Picture("ProgressBar", card);
            // Every card but the first gets a Locked label.
            if (n > 1)
            {
                Label("Locked", card);
            }
        }
        // The panel starts inactive, so its Settings script starts only once the panel is
        // activated.
        menu.SettingsMenu = Ui("SettingsMenu", canvas, false);
        Settings settings = Add<Settings>(menu.SettingsMenu);
        for (int n = 1; n <= 3; n++)
        {
            Picture(n.ToString(), menu.SettingsMenu).sprite = settings.OKreleased;
        }
        Add<Toggle>(Ui("Toggle", menu.SettingsMenu)).isOn = true;
        GameObject languageSwitch = Ui("LanguageSwitch", menu.SettingsMenu);
        Add<Toggle>(Ui("Button1", languageSwitch));
        Add<Toggle>(Ui("Button2", languageSwitch));
        settings.Sound = Label("Sound", menu.SettingsMenu);
        settings.Rate = Label("Rate", menu.SettingsMenu);
    }

    static void Level()
    {
        Add<Language>(Thing("Language"));
        Add<SoundSet>(Thing("SoundSet"));

        // The host and KeepOnFloor find the robot by the Player tag; it starts at x 0.5 on the
        // floor line.
        GameObject robot = Thing("Robot", "Player", null, 0.5f, 0);
        Add<Rigidbody2D>(robot);
        Add<Collider2D>(robot);
        Add<SpriteRenderer>(robot);
        Add<Animator>(robot);
        Add<AudioSource>(robot);
        Controller controller = Add<Controller>(robot);
        controller.Speed = 0.5f;
        controller.jumpPower = 2;
        controller.facingRight = false;
        Add<CameraChangeColor>(robot);
        Instruction instruction = Add<Instruction>(robot);
        Add<LevelCompleted>(robot);

        GameObject view = Thing("Main Camera", "MainCamera", null, 0.5f, 0.15f);
        Add<Camera>(view).orthographicSize = 0.3f;
        Add<CameraFollow>(view).player = robot;

        GameObject canvas = Ui("Canvas", null);
        Add<AudioSource>(canvas);
        Buttons buttons = Add<Buttons>(canvas);
        Instruction2 blasterHelper = Add<Instruction2>(canvas);
        GameObject navigation = Ui("Navigation", canvas);
        Picture("Left", navigation);
        Picture("Right", navigation);
        Picture("Jump", canvas);
        Picture("Build", canvas);
        Picture("Pause", canvas);
        Picture("BatteryImageUI", canvas);
        controller.BatteryUIText = Label("BatteryText", canvas);
        Image danger = Picture("Lives", canvas);
        // Red with zero alpha, so the danger image starts see-through.
        danger.color = new Color32(255, 0, 0, 0);
        Add<Lives>(danger.gameObject);
        buttons.PauseMenu = Ui("PauseMenu", canvas, false);
        buttons.restartUI = Label("Text", Picture("RestartButton", buttons.PauseMenu).gameObject);
        buttons.quitUI = Label("Text", Picture("QuitButton", buttons.PauseMenu).gameObject);
        Picture("ButtonOK", canvas);
        // The lift's three buttons, named 1 to 3, sit under an inactive panel handed to the lift.
        GameObject liftButtons = Ui("Elevator", canvas, false);
        for (int n = 1; n <= 3; n++)
        {
            Picture(n.ToString(), liftButtons);
        }
        for (int n = 1; n <= 5; n++)
        {
            // Helper1 to Helper5 go by reflection into Instruction's fields of the same numbers;
            // all start inactive.
            typeof(Instruction).GetField("Instruction" + n).SetValue(instruction, Helper("Helper" + n, canvas));
        }
        blasterHelper.InstructionBlaster = Helper("HelperBlaster", canvas);
        // HelperText is the child Helper builds first; the blaster's text component is read from
        // it.
        blasterHelper.BlasterText = blasterHelper.InstructionBlaster.transform.Find("HelperText").GetComponent<Text>();

        // Neither the floor's collider nor the robot's is a trigger, so the contacts KeepOnFloor
        // makes arrive as collision messages.
        Add<Collider2D>(Thing("Floor", "Grounded"));
        // Trigger zones stand along x from the ladder at 1 to the finish at 8; a host touch on one
        // sends trigger messages to both sides.
        Zone("Ladder", "Ladder", 1);
        Zone("Urn", "Urn", 1.5f);
        GameObject bin = Zone("LuckyBin", "Untagged", 2);
        Add<Animator>(bin);
        // A child of the bin, so look prints it as LuckyBin/BatteryBlock.
        Zone("BatteryBlock", "Battery", 2, bin);
        Add<BatteryFromBin>(bin);
        Zone("Trigger", "Untagged", 2.5f);
        GameObject checkPoint = Zone("CheckPoint", "CheckPoint", 3);
        Add<AudioSource>(checkPoint);
        // The renderer starts with the placeholder Add put in the checkpoint's red field.
        Add<SpriteRenderer>(checkPoint).sprite = Add<CheckPoint>(checkPoint).red;
        // Unlike the zones, the kill object's collider is solid, so touching it sends collision
        // messages.
        Add<Collider2D>(Thing("KillObject", "KillObject", null, 3.5f));
        Zone("BlackZone", "CameraColorChangeToBlack", 4);
        Zone("WhiteZone", "CameraColorChangeToWhite", 4.5f);
        GameObject blaster = Zone("Blaster", "Untagged", 5);
        Add<Animator>(blaster);
        Add<AudioSource>(blaster);
        Add<SpriteRenderer>(blaster);
        Add<Blaster>(blaster);
        Add<USBAppear>(Zone("USBSpawn", "Untagged", 5.5f)).USB = Usb();
        Add<BirdAppear>(Zone("BirdSpawn", "Untagged", 6)).Bird = Bird();
        // The trapdoor has no collider, so the host refuses to touch it.
        GameObject trapdoor = Thing("Trapdoor", "Untagged", null, 6.5f);
        Add<SpriteRenderer>(trapdoor);
        Add<Trapdoor>(trapdoor);
        Elevator lift = Add<Elevator>(Zone("Lift", "Untagged", 7));
        lift.speed = 0.5f;
        lift.target = new Vector2(7, 0);
        lift.elementsUI = liftButtons;
        Zone("Finish", "Untagged", 8);

        // The block prefab is tagged Grounded like the floor and handed to the robot's controller.
        GameObject block = Prefab("Block", "Grounded");
        Add<Collider2D>(block);
        Add<SpriteRenderer>(block);
        controller.Block = block;
    }

    static GameObject Usb()
    {
        GameObject usb = Prefab("USB", "USB");
        Add<Collider2D>(usb);
        Add<SpriteRenderer>(usb);
        Add<Animator>(usb);
        Add<AudioSource>(usb);
        USBFlash flash = Add<USBFlash>(usb);
        Add<SpriteRenderer>(Thing("Health", "Untagged", usb)).sprite = flash.Health100;
        flash.Canvas = Ui("USBCanvas", usb, false);
        flash.USBtext = Label("USBText", flash.Canvas);
        return usb;
    }

    static GameObject Bird()
    {
        GameObject bird = Prefab("CyberBird", "Bird");
        Add<Collider2D>(bird);
        Add<SpriteRenderer>(bird);
        Add<CyberBird>(bird);
        return bird;
    }

    static GameObject Helper(string name, GameObject canvas)
    {
        GameObject helper = Ui(name, canvas, false);
        Label("HelperText", helper);
        Picture("Image", helper);
        Picture("ImageOK", helper);
        return helper;
    }

    // A prefab is kept out of the scene until Instantiate copies it in.
    static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = Thing(name, tag);
        // Out of the root list, the prefab is skipped by Objects, so it gets no Start, Update or
        // gravity.
        EngineLoop.scene.Remove(prefab);
        return prefab;
    }

    static GameObject Thing(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject thing = new GameObject(name);
        thing.tag = tag;
        if (parent != null)
        {
            thing.transform.parent = parent.transform;
        }
        thing.transform.position = new Vector3(x, y, 0);
        return thing;
    }

    static GameObject Zone(string name, string tag, float x, GameObject parent = null)
    {
        GameObject zone = Thing(name, tag, parent, x);
        // A trigger on either side makes the engine send OnTrigger messages instead of collision
        // ones.
        Add<Collider2D>(zone).isTrigger = true;
        return zone;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        // The RectTransform marks a UI object, which look prints without a position.
        GameObject ui = new GameObject(name, typeof(RectTransform));
        if (parent != null)
        {
            ui.transform.parent = parent.transform;
        }
        // A panel made inactive here still takes children afterwards, and they count as inactive
        // with it.
        ui.SetActive(active);
        return ui;
    }

    static Text Label(string name, GameObject parent)
    {
        return Add<Text>(Ui(name, parent));
    }

    static Image Picture(string name, GameObject parent)
    {
        return Add<Image>(Ui(name, parent));
    }

    static T Add<T>(GameObject owner) where T : Component
    {
        T component = owner.AddComponent<T>();
        // Only scripts are filled: for an engine component the loop breaks at the first field, so
        // a SpriteRenderer's sprite stays null; a script's own starting value for such a field is
        // overwritten.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (!(component is MonoBehaviour))
            {
                break;
            }
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(component, new Sprite { name = field.Name });
            }
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(component, new AudioClip { name = field.Name });
            }
        }
        return component;
    }
}
