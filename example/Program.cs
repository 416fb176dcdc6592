/*
 * Plays the game from the console. Start sets the culture and the scene list, hands Build to the
 * engine as its scene builder and runs the first frames; Main then feeds each typed line to Run
 * until the engine quits or input ends. Run turns a command into engine input and frames. Click
 * drives a button or toggle found by its object's name, and Show prints the active objects' texts,
 * images, toggles and buttons. Build lays out a scene with the helpers at the end, which make
 * objects, add components and fill their serialized fields by name.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start. It does the engine's part on the engine stand-in: it builds each scene in code, as the
/// engine does when it loads one, and plays the game from typed commands, one a line, at 60 frames
/// a second. It prints what a player would see or hear.
/// </summary>
public static class Program
{
    static void Main()
    {
        Start();
        string line;
        // Console.ReadLine gives null at the end of input, which ends the loop as a quit does. The
        // quit flag is checked first, so no further line is read once the game has quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        // The invariant culture keeps number text fixed: "wait 0.5" parses with a dot, and Show
        // prints fills and alphas as 0.50 whatever the machine's local decimal sign.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Loading and MainScene take places 0 and 1 in the list, ahead of the stage names from
        // PublicSet.
        Engine.sceneNames = new[] { "Loading", "MainScene" }.Concat(PublicSet.SceneName).ToArray();
        Engine.builder = Build;
        Engine.Start(1);
        Step();
    }

    // A frame; after a scene load, the new scene's first frame too, so that it shows started.
    static void Step()
    {
        if (Engine.Frame())
        {
            Engine.Frame();
        }
    }

    public static void Run(string line)
    {
        // Runs of spaces give no empty words, so "click  stage   5" still names "stage 5". A blank
        // line gives no words at all, and FirstOrDefault then returns null for the case below.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                // Seconds become frames at 60 a second, rounded: "wait 1.5" runs 90 frames, and
                // zero or negative seconds run none. A missing argument makes words[1] throw, and
                // a non-numeric one makes float.Parse throw. The loop also stops early once the
                // game quits.
                for (int frame = (int)Math.Round(float.Parse(words[1]) * 60f); frame > 0 && !Engine.quit; frame--)
                {
                    Step();
                }
                break;
            case "tap":
                // Each key command presses its key and then steps one frame, so the game sees the
                // press in that frame.
                Engine.Press(KeyCode.Mouse0);
                Step();
                break;
            case "esc":
                Engine.Press(KeyCode.Escape);
                Step();
                break;
            case "click":
                Click(words.Skip(1).ToArray());
                Step();
                break;
            case "show":
                // Show only prints and steps no frame, so no game time passes.
                Show();
                break;
            default:
                Console.WriteLine("commands: wait SECONDS, tap, esc, click NAME [on|off], show");
                break;
        }
    }

    // A button, or a toggle set on or off; only what is on screen can be clicked.
    static void Click(string[] words)
    {
        // Only a last word of on or off sets a toggle. "click music on" turns music on, "click
        // music" flips it, and "click stage 5" keeps both words as the name "stage 5".
        string value = words.LastOrDefault();
        bool isSwitch = value == "on" || value == "off";
        string name = string.Join(" ", isSwitch ? words.SkipLast(1) : words);
        GameObject target = GameObject.Find(name);
        Toggle toggle = target?.GetComponent<Toggle>();
        Button button = target?.GetComponent<Button>();
        // A toggle is used ahead of a button when an object has both. An object with neither, or
        // no object found, gets the not-on-screen message.
        if (toggle != null)
        {
            toggle.isOn = isSwitch ? value == "on" : !toggle.isOn;
        }
        else if (button != null)
        {
            button.onClick.Invoke();
        }
        else
        {
            Console.WriteLine(name + " is not on screen");
        }
    }

    static void Show()
    {
        // For each active object, a Text prints only when it is enabled and non-empty, and an
        // Image only when it is enabled and not fully transparent, so empty score labels and the
        // clear end backdrop print nothing.
        foreach (GameObject shown in Engine.Active())
        {
            Text text = shown.GetComponent<Text>();
            Image image = shown.GetComponent<Image>();
            Toggle toggle = shown.GetComponent<Toggle>();
            if (text != null && text.enabled && text.text != "")
            {
                Console.WriteLine("text " + shown.name + ": " + text.text);
            }
            if (image != null && image.enabled && image.color.a > 0f)
            {
                // The sprite name, fill and alpha are added only when there is a sprite or the
                // value is below full; a fill of 0.01, for example, adds "fill 0.01".
                Console.WriteLine("image " + shown.name + (image.sprite == null ? "" : " " + image.sprite.name)
                    + (image.fillAmount < 1f ? " fill " + image.fillAmount.ToString("0.00") : "")
                    + (image.color.a < 1f ? " alpha " + image.color.a.ToString("0.00") : ""));
            }
            if (toggle != null)
            {
                Console.WriteLine("toggle " + shown.name + ": " + (toggle.isOn ? "on" : "off"));
            }
        }
        // Buttons are listed by object name, the same names that the click command takes.
        Console.WriteLine("buttons: " + string.Join(", ", Engine.Active().Where(o => o.GetComponent<Button>() != null).Select(o => o.name)));
    }

    static void Build(string scene)
    {
        // Any other name, such as Loading, builds nothing; every name starting with Scene_ gets
        // the same stage.
        if (scene == "MainScene")
        {
            BuildMenu();
        }
        else if (scene.StartsWith("Scene_"))
        {
            BuildStage();
        }
    }

    static void BuildMenu()
    {
        MainMenu menu = Add<MainMenu>(Make("MainMenu"));
        GameObject locked = Make("Locked");
        Add<Image>(locked);
        GameObject quitMenu = Make("QuitMenu");
        // The quit button is made while QuitMenu is still active and is then hidden with it, so it
        // can only be clicked once QuitMenu is shown again.
        Bind(Make("quit", quitMenu.transform), menu.Quit);
        quitMenu.SetActive(false);
        // The thirty sprites are named stage_01 to stage_30 by the 00 format. Each star row holds
        // three images: EmptyStar1 to 3 start enabled, Star1 to 3 disabled.
        Set(menu, "_stageImgs", Enumerable.Range(1, 30).Select(n => new Sprite { name = "stage_" + n.ToString("00") }).ToArray(),
            "_showStage", Add<Image>(Make("StageImage")),
            "_lockedImg", locked,
            "_needStarText", Add<Text>(Make("NeedStar", locked.transform)),
            "_emptyStar", Stars("EmptyStar", true),
            "_enableStar", Stars("Star", false),
            "_quitMenu", quitMenu);
        for (int n = 1; n <= 30; n++)
        {
            // A copy is made on each pass because a for loop has one n for all passes; lambdas
            // capturing n would all see 31 after the loop, instead of each stage button passing
            // its own number.
            int stage = n;
            Bind(Make("stage " + n), () => menu.SelectStage(stage));
        }
        Bind(Make("start"), menu.StartStage);
        Bind(Make("reset"), menu.ResetPoint);

        SetOption option = Add<SetOption>(Make("Option"));
        Set(option, "musicToggle", Switch("music", option.MusicToggle),
            "soundToggle", Switch("sound", option.SoundToggle),
            "unlockOneToggle", Switch("unlockOne", option.UnlockToggleOne),
            "unlockTwoToggle", Switch("unlockTwo", option.UnlockToggleTwo),
            "_musicToggelOnText", Label("MusicOn", "ON"),
            "_musicToggelOffText", Label("MusicOff", "OFF"),
            "_soundToggelOnText", Label("SoundOn", "ON"),
            "_soundToggelOffText", Label("SoundOff", "OFF"));
        GameObject music = Make("MenuMusic");
        Add<AudioSource>(music);
        Add<MenuMusicManager>(music);
        GameObject sound = Make("MenuSound");
        Add<AudioSource>(sound);
        Add<MenuSoundManager>(sound, "_clickSound", new AudioClip { name = "click" });
        Add<BannerAD>(Make("BannerAD"));
        Add<BannerADFullSizeOnMenu>(Make("BannerADFullSizeOnMenu"));
        GameObject secret = Make("secret");
        // The secret and link buttons call methods on components of their own objects, so each
        // component is added first and its method is then bound as the click.
        Bind(secret, Add<SecretEffectWatchAD>(secret).CallAD);
        GameObject link = Make("link");
        Bind(link, Add<LinkUrlBehave>(link, "url", "https://example.com/").OpenLink);
    }

    // One layout for every stage: the Dogeza at the left on the floor, the boss at x 22 behind the
    // safe zone (x 14 to 20), the guy over the steam on the way, the clock item up in the air, and
    // the other stage objects behind the boss.
    static void BuildStage()
    {
        // The floor box, 100 by 2 at (20, -1), spans x -30 to 70 with its top at y 0, the level
        // the other objects stand on.
        Add<FloorBehave>(Box(Make("Floor", null, 20f, -1f), 100f, 2f));

        GameObject dogeza = Make("Dogeza");
        // Body sits at y 1 and its legs at -0.7 below it with a height of 0.6, so the legs'
        // bottoms reach y 0, the floor's top. Body's Rigidbody2D is the one handed to
        // DogezaBehave.
        Transform body = Part("Body", dogeza.transform, 0f, 1f, 0.6f, 0.8f);
        Add<DogezaBehave>(dogeza, "_body", body.GetComponent<Rigidbody2D>(),
            "_bodyArm", Part("BodyArm", body, 0f, 0.1f, 0.8f, 0.2f),
            "_bodyLeg", Part("BodyLeg", body, 0f, -0.5f, 0.5f, 0.2f));
        Part("Head", body, 0f, 0.65f, 0.5f, 0.5f);
        Part("Arm1", body, -0.4f, 0f, 0.2f, 0.6f);
        Part("Arm2", body, 0.4f, 0f, 0.2f, 0.6f);
        Part("Leg1", body, -0.15f, -0.7f, 0.2f, 0.6f);
        Part("Leg2", body, 0.15f, -0.7f, 0.2f, 0.6f);

        GameObject boss = Make("Boss", null, 22f, 5f);
        // BossBehave collects its parts by this tag, and the boss is the only object in the stage
        // that carries it.
        boss.tag = PublicSet.bossTag;
        // A box 2 by 10 at y 5 spans y 0 to 10 and so stands on the floor; FreezeAll holds it
        // until a charge clears the constraints.
        Box(boss, 2f, 10f);
        Add<Rigidbody2D>(boss, "constraints", RigidbodyConstraints2D.FreezeAll);
        Add<BossBehave>(boss);
        // BossBody, 4 below the boss, sits at world (22, 1), the point GameManager gets as
        // _bossBodyPosition.
        Transform bossBody = Make("BossBody", boss.transform, 0f, -4f).transform;

        // A trigger 6 wide at x 17 covers x 14 to 20, from the floor up to y 0.5. SafeMark above
        // it is the object that CameraChaser switches on and off.
        GameObject safeArea = Make("SafeArea", null, 17f, 0.25f);
        Add<SpriteRenderer>(safeArea);
        Add<SafeAreaBehave>(Box(safeArea, 6f, 0.5f, true));
        GameObject safeMark = Make("SafeMark", null, 17f, 3f);
        Add<SpriteRenderer>(safeMark);
        CameraChaser chaser = Add<CameraChaser>(Make("Camera", null, 0f, 0f), "_boss", boss.transform, "_dogezaBody", body, "_safeMark", safeMark);
        GameManager manager = Add<GameManager>(Make("GameManager"), "_boss", boss, "_camera", chaser, "_bossBodyPosition", bossBody);

        GameObject end = Make("EndUI");
        // The end backdrop starts with an alpha of 0, so Show skips it until it is given some
        // alpha; the two messages under it start hidden.
        Add<Image>(end, "color", new Color(0f, 0f, 0f, 0f));
        GameObject success = Make("SuccessMessage", end.transform);
        Add<Text>(success, "text", "SUCCESS");
        success.SetActive(false);
        GameObject failed = Make("FailedMessage", end.transform);
        Add<Text>(failed, "text", "FAILED");
        failed.SetActive(false);
        GameObject retry = Make("retry", end.transform);
        GameObject exit = Make("exit", end.transform);
        // The score labels start empty, so Show prints nothing for them until they are filled.
        EndUI endUI = Add<EndUI>(end, "_endTimeScore", Label("TimeScore", "", end.transform),
            "_endDistanceScore", Label("DistanceScore", "", end.transform),
            "_endTotalScore", Label("TotalScore", "", end.transform),
            "_successMessage", success,
            "_failedMessage", failed,
            "_enableStar", Stars("Star", false, end.transform));

        GameObject gauge = Make("PowerGauge");
        PowerGauge powerGauge = Add<PowerGauge>(gauge, "_circleAngle", Add<Image>(Make("AngleCircle", gauge.transform), "fillAmount", 0.01f),
            "_circlePower", Add<Image>(Make("PowerCircle", gauge.transform)),
            "_powerAndAngle", Label("PowerAndAngle", "", gauge.transform),
            "_holdAndRelease", Label("HoldAndRelease", "", gauge.transform));

        GameObject ui = Make("UI");
        GameObject fold = Make("fold", ui.transform);
        Bind(fold, Add<ButtonFoldBody>(fold).FoldBody);
        GameObject unfold = Make("unfold", ui.transform);
        Bind(unfold, Add<ButtonUnfoldBody>(unfold).UnfoldBody);
        GameObject giveUp = Make("giveup", ui.transform);
        ButtonGiveUp giveUpButton = Add<ButtonGiveUp>(giveUp);
        Bind(giveUp, giveUpButton.GiveUp);
        Add<Animator>(Make("Help", ui.transform));
        GameObject backToMain = Make("BackToMain", ui.transform);
        backToMain.SetActive(false);
        Add<UIManager>(ui, "_endUI", endUI,
            "_distacneText", Label("Distance", "", ui.transform),
            "_timer", Add<Text>(Make("Timer", ui.transform), "enabled", false),
            "_powerGauge", powerGauge,
            "_giveUpButton", giveUpButton,
            "_backToMain", backToMain);

        GameObject sound = Make("SoundManager");
        Add<AudioSource>(sound);
        Add<SoundManager>(sound, "playAudio", new[] { "landing", "tap", "hit", "clock" }.Select(n => new AudioClip { name = n }).ToArray());
        GameObject music = Make("MusicManager");
        Add<AudioSource>(music);
        Add<MusicManager>(music);
        Add<BannerADFront>(Make("BannerADFront"));

        Bind(Make("main", backToMain.transform), manager.ToMainScene);
        Bind(retry, manager.ReplayNow);
        Bind(exit, manager.ToMainScene);
        // The Button components exist only once Bind has added them, so EndUI gets them after
        // binding; both buttons start hidden.
        retry.SetActive(false);
        exit.SetActive(false);
        Set(endUI, "_retry", retry.GetComponent<Button>(), "_exit", exit.GetComponent<Button>());

        // The clock item floats at (8, 5) as a 1 by 1 trigger, so a touch reports a trigger
        // contact instead of blocking.
        Add<ItemClockBehave>(Box(Make("Clock", null, 8f, 5f), 1f, 1f, true));
        // The guy, at y 1.9 with a height of 0.8, spans y 1.5 to 2.3 above the steam trigger,
        // which covers y 0 to 1 at the same x of 4; FreezeAll keeps him in place.
        GameObject guy = Make("Guy", null, 4f, 1.9f);
        guy.tag = PublicSet.guyTag;
        Box(guy, 0.5f, 0.8f);
        Add<Rigidbody2D>(guy, "constraints", RigidbodyConstraints2D.FreezeAll);
        Add<GuyBehave>(guy);
        Add<SteamBehave>(Box(Make("Steam", null, 4f, 0.5f), 1f, 1f, true));

        GameObject seesaw = Make("Seesaw", null, 30f, 1f);
        Box(seesaw, 4f, 0.3f);
        Add<HingeJoint2D>(seesaw, "motor", new JointMotor2D { motorSpeed = 7f });
        Add<SeesawBehave>(seesaw, "_isAutoRotate", true);
        Add<MotorBehave>(Make("Motor", null, 34f, 2f));
        GameObject movingSteam = Make("MovingSteam", null, 38f, 1f);
        Add<SteamBehave>(Box(movingSteam, 1f, 2f, true));
        // The moving steam starts at x 38, midway between its bounds of 36 and 40. The horizontal
        // floor likewise starts midway between 42 and 46, and a gravity scale of 0 keeps its body
        // from falling.
        Add<MovingSteamBehave>(movingSteam, "_left", 36f, "_right", 40f);
        GameObject floorH = Make("MovingFloorH", null, 44f, 3f);
        Box(floorH, 2f, 0.3f);
        Add<Rigidbody2D>(floorH, "gravityScale", 0f);
        Add<MovingFloorHorizon>(floorH, "left", 42f, "right", 46f);
        // The vertical floor has only a box and no Rigidbody2D, and it starts at y 2, between its
        // bottom of 1 and its top of 4.
        Add<MovingFloorVertical>(Box(Make("MovingFloorV", null, 48f, 2f), 2f, 0.3f), "_bottom", 1f, "_top", 4f);
        GameObject skull = Make("SkullCracker", null, 60f, 0.5f);
        Box(skull, 1f, 1f);
        // Mass 10 with no gravity keeps the skull cracker where it is put until something pushes
        // it, and an impulse changes its speed a tenth as much as it would for a mass of 1.
        Add<Rigidbody2D>(skull, "gravityScale", 0f, "mass", 10f);
        Add<SkullCrackerBehave>(skull, "_force", 50f);
        GameObject outline = Make("OutLine");
        Add<Outline>(outline);
        Add<OutLineFade>(outline);
        GameObject effect = Make("Effect");
        // The animator's clip lasts 1 second and names OnDestroySelf as its end event; DestroySelf
        // sits on the same object.
        Add<Animator>(effect, "clipLength", 1f, "clipEndEvent", "OnDestroySelf");
        Add<DestroySelf>(effect);
    }

    /// <summary>
    /// The position is set after the parent, so x and y count from the parent's position; with no
    /// parent they are world coordinates.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    // Adds a component and sets its serialized fields, given as name and value pairs.
    static T Add<T>(GameObject target, params object[] fields) where T : Component, new()
    {
        T component = target.AddComponent<T>();
        Set(component, fields);
        return component;
    }

    static void Set(object component, params object[] fields)
    {
        // Names and values are read two at a time. An odd count throws on the missing value, and a
        // name that is not a string throws on the cast.
        for (int i = 0; i < fields.Length; i += 2)
        {
            Engine.SetField(component, (string)fields[i], fields[i + 1]);
        }
    }

    static void Bind(GameObject target, Action onClick)
    {
        // Each call adds a new Button, so an object bound twice carries two.
        Add<Button>(target).onClick.AddListener(onClick);
    }

    static Toggle Switch(string name, Action<bool> onValueChanged)
    {
        Toggle toggle = Add<Toggle>(Make(name));
        toggle.onValueChanged.AddListener(onValueChanged);
        return toggle;
    }

    static Text Label(string name, string text, Transform parent = null)
    {
        return Add<Text>(Make(name, parent), "text", text);
    }

    static Image[] Stars(string name, bool enabled, Transform parent = null)
    {
        // The numbers 1 to 3 are appended to the name: Stars("Star", false) makes Star1, Star2 and
        // Star3, all disabled.
        return Enumerable.Range(1, 3).Select(n => Add<Image>(Make(name + n, parent), "enabled", enabled)).ToArray();
    }

    static GameObject Box(GameObject target, float width, float height, bool isTrigger = false)
    {
        // The box is centred on the object, so its size is the full width and height, half on each
        // side.
        Add<Collider2D>(target, "size", new Vector2(width, height), "isTrigger", isTrigger);
        return target;
    }

    // A Dogeza part: tagged "Body", with a box and a body; the Body part carries the others.
    static Transform Part(string name, Transform parent, float x, float y, float width, float height)
    {
        GameObject part = Make(name, parent, x, y);
        part.tag = PublicSet.bodyTag;
        Box(part, width, height);
        // Every part, Body included, gets its own Rigidbody2D.
        Add<Rigidbody2D>(part);
        return part.transform;
    }
}
