// The host's part for the game's scenes and prefabs: just the objects, components, tags and links the
// scripts look up, built in code. Art and sound are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// Both the main menu's Website button and the update canvas's Download button open this
    /// address.
    /// </summary>
    public const string Website = "https://example.com/";

    /// <summary>
    /// Each builder's position in the array is its build index: 0 Start, 1 MainMenu, 2
    /// OfflineSetup, 3 OfflineMatch, 4 Finish, 5 MapEditor, 6 Quickplay. That is why the menu
    /// buttons load 2, 5 and 6 and the Back buttons load 1.
    /// </summary>
    public static void Register() {
        Action[] builders = { Start, MainMenu, OfflineSetup, OfflineMatch, Finish, MapEditor, Quickplay };
        for (int i = 0; i < builders.Length; i++) {
            // This is a per-iteration copy of i. The lambdas run later, at a scene load, and if
            // they captured the shared loop variable they would all see 7, which is past the end
            // of builders.
            int index = i;
            Engine.scenes[index] = () => {
                Engine.log("Scene " + index);
                builders[index]();
            };
        }
        // Keys are the paths scripts pass to Resources.Load, which names what it returns after the
        // last path part. So "Prefabs/Blocks/platform_Speed" is named "platform_Speed", and any
        // path not registered gives null.
        Engine.prefabs["TESTPLAYER"] = Player;
        // The numbered maps differ only in their side platforms and whether they have a lift, as
        // Map shows.
        Engine.prefabs["0"] = () => Map("0", 0);
        Engine.prefabs["1"] = () => Map("1", 1);
        Engine.prefabs["2"] = () => Map("2", 2);
        Engine.prefabs["Prefabs/Spawns"] = () => Spawns("Spawns", 0);
        Engine.prefabs["Prefabs/Floor"] = Floor;
        Engine.prefabs["Prefabs/ErrorPopUp"] = ErrorPopUp;
        // Each lambda keeps its own kind because a foreach variable is fresh on every iteration.
        // All three blocks are 3 units wide.
        foreach (string kind in new[] { "platform_Normal", "platform_Bounce", "platform_Speed" }) {
            Engine.prefabs["Prefabs/Blocks/" + kind] = () => Block(kind, 3);
        }
    }

    /// <summary>
    /// Objects are "Untagged" unless a tag is given, and a null parent leaves the object at the top
    /// of the hierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged") {
        GameObject made = new GameObject(name);
        made.tag = tag;
        made.transform.parent = parent == null ? null : parent.transform;
        return made;
    }

    /// <summary>
    /// At returns its argument so placement can chain into other calls. The Vector2 converts to a
    /// Vector3 with z 0.
    /// </summary>
    static GameObject At(GameObject made, float x, float y) {
        made.transform.position = new Vector2(x, y);
        return made;
    }

    static Text Label(string name, GameObject parent) {
        return Make(name, parent).AddComponent<Text>();
    }

    static Button Press(string name, GameObject parent, UnityAction onClick) {
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static InputField Field(string name, GameObject parent) {
        return Make(name, parent).AddComponent<InputField>();
    }

    /// <summary>
    /// Options are added in order, so a dropdown's value is an index into them. On the setup
    /// screen, Players value 0 means "2" and value 3 means "5".
    /// </summary>
    static Dropdown Choice(string name, GameObject parent, params string[] options) {
        Dropdown dropdown = Make(name, parent).AddComponent<Dropdown>();
        foreach (string option in options) {
            dropdown.options.Add(new Dropdown.OptionData(option));
        }
        return dropdown;
    }

    /// <summary>
    /// Only the maximum is set, so the minimum stays at whatever a new Slider starts with.
    /// </summary>
    static Slider Slide(string name, GameObject parent, float max) {
        Slider slider = Make(name, parent).AddComponent<Slider>();
        slider.maxValue = max;
        return slider;
    }

    static BoxCollider2D Box(GameObject owner, float width, float height) {
        BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    // Enables the buttons while every field holds text, checked as a field changes.
    static void Check(InputField[] fields, params Button[] buttons) {
        // The checker sits on the first field's object, so fields needs at least one entry.
        textChecker checker = fields[0].gameObject.AddComponent<textChecker>();
        checker.TextToCheck = fields;
        checker.ButtonToEnable = buttons;
        foreach (InputField field in fields) {
            // The changed text itself is ignored, and any edit makes the checker recheck all
            // fields.
            field.onValueChanged.AddListener(text => checker.CheckTextboxs());
        }
        foreach (Button button in buttons) {
            // Buttons start disabled because nothing is checked until the first change.
            button.interactable = false;
        }
    }

    static void Start() {
        // UpdateChecker, Settings_Offline and Music are the objects given DDOL, and they are built
        // only here, in scene 0.
        GameObject updateChecker = Make("UpdateChecker");
        updateChecker.AddComponent<DDOL>();
        GameObject settings = Make("Settings_Offline");
        settings.AddComponent<Settings_Offline>().canTag = true;
        settings.AddComponent<DDOL>();
        GameObject music = Make("Music");
        music.AddComponent<DDOL>();
        SoundManager sound = music.AddComponent<SoundManager>();
        sound.voloume = 50;
        sound.songList = new[] { "First Song", "Second Song" };
        // There are two sources, 90 and 60 seconds long, and only the first is started. With the
        // stub AudioSource, its isPlaying turns false once 90 seconds of game time have passed.
        sound.soundTrack = new[] { music.AddComponent<AudioSource>(), music.AddComponent<AudioSource>() };
        sound.soundTrack[0].clip = new AudioClip { length = 90 };
        sound.soundTrack[1].clip = new AudioClip { length = 60 };
        sound.soundTrack[0].Play();

        GameObject canvas = Make("Canvas");
        CheckForUpdates check = canvas.AddComponent<CheckForUpdates>();
        // The Updater is added to UpdateChecker rather than the canvas, and CheckForUpdates
        // reaches it through this field.
        check.updater = updateChecker.AddComponent<Updater>();
        check.info = Label("Info", canvas);
        // playButton and playButtonGame are the same object, with the PlayText label as its child,
        // and the object starts inactive.
        check.playButton = Press("Play", canvas, check.ToMainMenu);
        check.playButtonGame = check.playButton.gameObject;
        check.playButtonText = Label("PlayText", check.playButtonGame);
        check.playButtonGame.SetActive(false);
    }

    static void MainMenu() {
        GameObject main = Make("MainCanvas");
        GameObject update = Make("UpdateCanvas");
        // ShowUpdate holds both canvases: Version and ChangeLog sit on UpdateCanvas, while
        // Version2 sits on MainCanvas.
        ShowUpdate show = main.AddComponent<ShowUpdate>();
        show.canvasMain = main;
        show.canvasUpdate = update;
        show.textVersion = Label("Version", update);
        show.textChangeLog = Label("ChangeLog", update);
        show.textVersion2 = Label("Version2", main);

        ShowSong song = main.AddComponent<ShowSong>();
        song.songInfoText = Label("Song", main);
        // The volume slider runs up to 100. The SliderToText on the slider's own object is linked
        // to that slider, the "Volume: " prefix and the separate VolumeText label.
        song.voloumeSlider = Slide("Volume", main, 100);
        SliderToText volumeText = song.voloumeSlider.gameObject.AddComponent<SliderToText>();
        volumeText.slider = song.voloumeSlider;
        volumeText.textBeforeNumber = "Volume: ";
        volumeText.text = Label("VolumeText", main);

        toScene to = main.AddComponent<toScene>();
        OpenURL url = main.AddComponent<OpenURL>();
        ClosingAppliaction closing = main.AddComponent<ClosingAppliaction>();
        objectEnabler enabler = main.AddComponent<objectEnabler>();
        Press("Offline", main, () => to.ToScene(2));
        Press("MapEditor", main, () => to.ToScene(5));
        Press("Quickplay", main, () => to.ToScene(6));
        Press("Website", main, () => url.OpenWebsite(Website));
        Press("Quit", main, () => closing.Quit(false));
        Press("Download", update, () => url.OpenWebsite(Website));
        // HidePanel is a child of Panel, so it is hidden along with it. Panel is made inactive
        // only after both buttons are wired, and ShowPanel's lambda still holds it.
        GameObject panel = Make("Panel", main);
        Press("ShowPanel", main, () => enabler.Enable(panel));
        Press("HidePanel", panel, () => enabler.Disable(panel));
        panel.SetActive(false);
    }

    static void OfflineSetup() {
        GameObject canvas = Make("SetupCanvas");
        AppyingSettings applying = canvas.AddComponent<AppyingSettings>();
        applying.timeInput = Field("Time", canvas);
        applying.amoutOfPlayersDrop = Choice("Players", canvas, "2", "3", "4", "5", "6");
        // Map option index 3 is Custom, and the MapPath field sits under CustomMap.
        applying.mapDrop = Choice("Map", canvas, "Map 1", "Map 2", "Map 3", "Custom");
        applying.CustomMap = Make("CustomMap", canvas);
        applying.mapPathInput = Field("MapPath", applying.CustomMap);
        // Only Time is checked, so Play stays disabled until it holds text, and the other inputs
        // never block it.
        Check(new[] { applying.timeInput }, Press("Play", canvas, applying.PlayMatch));
        toScene to = canvas.AddComponent<toScene>();
        Press("Back", canvas, () => to.ToScene(1));
        // ErrorShow and the errorPopUp it is given share the canvas object.
        canvas.AddComponent<ErrorShow>().error = canvas.AddComponent<errorPopUp>();
    }

    static void OfflineMatch() {
        GameObject match = Make("Match");
        // The spawner, timer and finisher all point to the same SelectingInfected_Offline on
        // Match.
        PlayerSpawning_Offline spawning = match.AddComponent<PlayerSpawning_Offline>();
        SelectingInfected_Offline selecting = match.AddComponent<SelectingInfected_Offline>();
        spawning.selectingInfected = selecting;
        Timer_Offline timer = match.AddComponent<Timer_Offline>();
        timer.selectingInfected = selecting;
        timer.TimerText = Label("Timer", match);
        match.AddComponent<Finished_Offline>().selectingInfected = selecting;
        // CustomMapInfo is linked to the spawner, and its MapInfo label sits on Match like the
        // Timer label.
        CustomMapInfo info = match.AddComponent<CustomMapInfo>();
        info.info = spawning;
        info.text = Label("MapInfo", match);
    }

    static void Finish() {
        GameObject finish = Make("Finish");
        finish.AddComponent<FinishingScene>().text = Label("Winner", finish);
    }

    static void MapEditor() {
        // The camera is tagged MainCamera so Camera.main finds it while it is active, and it is
        // placed at the origin.
        At(Make("Main Camera", null, "MainCamera"), 0, 0).AddComponent<Camera>();
        GameObject editor = Make("Editor");
        builder building = Make("Builder").AddComponent<builder>();
        building.rotationImage = Make("RotationImage", editor);
        GameObject outside = Make("Outside", editor);
        // Outside is 40 by 30 and Map is 18 by 10, each with a mouseChecker pointing at the one
        // builder. Map's collider is also the builder's mapCol.
        Box(outside, 40, 30);
        outside.AddComponent<mouseChecker>().builderScript = building;
        GameObject map = Make("Map", editor);
        building.mapCol = Box(map, 18, 10);
        map.AddComponent<mouseChecker>().builderScript = building;
        GameObject follower = Make("MouseFollower");
        // The follower is given its own transform.
        follower.AddComponent<mouseFollower>().mouseTra = follower.transform;

        blockUIUpdater blocks = editor.AddComponent<blockUIUpdater>();
        blocks.builderScript = building;
        // colourblock is set to amber and defaultColourblock to white.
        blocks.colourblock.normalColor = new Color(1, 0.8f, 0);
        blocks.defaultColourblock.normalColor = new Color(1, 1, 1);
        blocks.normalButton = Press("Normal", editor, blocks.Normal);
        blocks.bounceButton = Press("Bounce", editor, blocks.Bounce);
        blocks.speedButton = Press("Speed", editor, blocks.Speed);
        // SpawnSlider runs to 6, matching the six editor spawn points built below.
        blocks.spawnSlider = Slide("SpawnSlider", editor, 6);

        spawnMover mover = editor.AddComponent<spawnMover>();
        mover.slider = blocks.spawnSlider;
        mover.builderScript = building;
        mover.title = Label("SpawnTitle", editor);
        // Starting at 1 gives six children, Spawn1 to Spawn6, so GetChild(i) for i from 0 to 5
        // fills the array in order. Each child is retagged SpawnPoint, and the group stays hidden
        // until the New button enables it.
        GameObject spawns = Spawns("Spawns", 1);
        mover.Spawns = new GameObject[6];
        for (int i = 0; i < 6; i++) {
            mover.Spawns[i] = spawns.transform.GetChild(i).gameObject;
            mover.Spawns[i].tag = "SpawnPoint";
        }
        spawns.SetActive(false);

        testMode test = editor.AddComponent<testMode>();
        test.spawns = mover;
        // The TestText label is a child of the Test button.
        test.buttonText = Label("TestText", Press("Test", editor, test.Test).gameObject);

        mapSaving saving = editor.AddComponent<mapSaving>();
        saving.nameOfMap = Field("MapName", editor);
        saving.authorName = Field("Author", editor);
        saving.passsword = Field("Password", editor);
        // Save stays disabled until the map name, author and password all hold text.
        Check(new[] { saving.nameOfMap, saving.authorName, saving.passsword }, Press("Save", editor, saving.SaveMap));

        GameObject starting = Make("Starting");
        mapLoading loading = starting.AddComponent<mapLoading>();
        loading.filepath = Field("Path", starting);
        loading.password = Field("LoadPassword", starting);
        loading.Starting = starting;
        loading.Editor = editor;
        loading.Spawns = spawns;
        loading.spawns = mover;
        loading.error = starting.AddComponent<errorPopUp>();
        // Load stays disabled until both the path and the password are filled.
        Check(new[] { loading.filepath, loading.password }, Press("Load", starting, loading.LoadMap));
        objectEnabler enabler = starting.AddComponent<objectEnabler>();
        // New's three listeners are added in this order: enable the editor, enable the spawns,
        // then disable Starting.
        Button blank = Press("New", starting, () => enabler.Enable(editor));
        blank.onClick.AddListener(() => enabler.Enable(spawns));
        blank.onClick.AddListener(() => enabler.Disable(starting));
        // The editor starts inactive, after New's listeners have captured it.
        editor.SetActive(false);
        toScene to = starting.AddComponent<toScene>();
        // Back has no parent, so it sits outside both Starting and Editor and stays active
        // whichever one is shown.
        Press("Back", null, () => to.ToScene(1));
    }

    static void Quickplay() {
        quickplay_LevelManager manager = Make("LevelManager").AddComponent<quickplay_LevelManager>();
        // Each platform's tag names its kind. The normal platform is 10 by 1 at (0, -4), and the
        // others are 3 by 1 at (-6, -2) and (6, -2).
        BoxCollider2D normal = Box(At(Make("NormalPlatform", null, "platform_Normal"), 0, -4), 10, 1);
        BoxCollider2D bounce = Box(At(Make("BouncePlatform", null, "platform_Bounce"), -6, -2), 3, 1);
        BoxCollider2D speed = Box(At(Make("SpeedPlatform", null, "platform_Speed"), 6, -2), 3, 1);

        GameObject first = At(Make("player1", null, "Player"), -2, -3);
        // player1 gets quickplay_PlayersMovement with all three platforms, and player2 gets
        // quickplay_Player1_Movement with none. Both share the level manager and use a jump of 7
        // and a speed of 5.
        quickplay_PlayersMovement players = first.AddComponent<quickplay_PlayersMovement>();
        players.jumpHeight = 7;
        players.movementSpeed = 5;
        players.levelManager = manager;
        players.playerRig = first.AddComponent<Rigidbody2D>();
        players.playerCol = Box(first, 1, 1);
        players.platform_Normal = normal;
        players.platform_Bounce = bounce;
        players.platform_Speed = speed;

        GameObject second = At(Make("player2", null, "Player"), 2, -3);
        quickplay_Player1_Movement player = second.AddComponent<quickplay_Player1_Movement>();
        player.jumpHeight = 7;
        player.movementSpeed = 5;
        player.levelManager = manager;
        player.playerRig = second.AddComponent<Rigidbody2D>();
        player.playerCol = Box(second, 1, 1);
        // A null parent makes this lift a root object of its own.
        Lift(null);
    }

    static void Lift(GameObject parent) {
        GameObject lift = Make("Lift", parent);
        Lift_0 moving = lift.AddComponent<Lift_0>();
        // LiftPlatform starts at (8, 0), between LiftBottom at (8, -3) and LiftTop at (8, 3). Only
        // the platform has a collider, 2 by 0.5, and it is tagged platform_Normal.
        moving.lift = At(Make("LiftPlatform", lift, "platform_Normal"), 8, 0).transform;
        Box(moving.lift.gameObject, 2, 0.5f);
        moving.liftBottom = At(Make("LiftBottom", lift), 8, -3).transform;
        moving.liftTop = At(Make("LiftTop", lift), 8, 3).transform;
    }

    static GameObject Player() {
        GameObject player = Make("TESTPLAYER", null, "Player");
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1);
        PlayerMovement_Offline movement = player.AddComponent<PlayerMovement_Offline>();
        movement.jumpHeight = 7;
        movement.movementSpeed = 5;
        Tagging tagging = player.AddComponent<Tagging>();
        // InfectedSprite is a child of the player and starts hidden.
        tagging.infectedSprite = Make("InfectedSprite", player);
        tagging.infectedSprite.SetActive(false);
        return player;
    }

    // spawn0 … spawn6 (Spawn1 … Spawn6 in the editor), spread along the floor.
    static GameObject Spawns(string name, int first) {
        GameObject spawns = Make(name);
        for (int i = first; i < 7; i++) {
            // Each spawn sits at x = -6 + 2i and y = -3, so spawn0 is at (-6, -3), spawn3 at (0,
            // -3) and spawn6 at (6, -3). With first set to 1 there is no index 0, which leaves six
            // children.
            At(Make((first == 0 ? "spawn" : "Spawn") + i, spawns), -6 + 2 * i, -3);
        }
        return spawns;
    }

    static GameObject Map(string name, int layout) {
        // Every map holds seven spawns, spawn0 to spawn6, plus a 10-wide normal floor block at (0,
        // -4).
        GameObject map = Spawns(name, 0);
        At(Block("platform_Normal", 10), 0, -4).transform.parent = map.transform;
        // The side blocks depend on layout: 0 puts bounce on the left and speed on the right, 1
        // puts bounce on both sides and adds a lift, and 2 puts speed on the left and bounce on
        // the right.
        At(Block(layout == 2 ? "platform_Speed" : "platform_Bounce", 3), -5, 0).transform.parent = map.transform;
        At(Block(layout == 0 ? "platform_Speed" : "platform_Bounce", 3), 5, 0).transform.parent = map.transform;
        if (layout == 1) {
            Lift(map);
        }
        return map;
    }

    static GameObject Block(string kind, float width) {
        // The root is tagged just "platform" and has no collider. The Ground child carries the
        // kind as its tag and has a box of the given width by 0.5.
        GameObject block = Make(kind, null, "platform");
        Box(Make("Ground", block, kind), width, 0.5f);
        return block;
    }

    static GameObject Floor() {
        GameObject floor = Make("Floor", null, "platform_Normal");
        // The floor is a 40 by 1 normal platform, left at the origin.
        Box(floor, 40, 1);
        return floor;
    }

    static GameObject ErrorPopUp() {
        GameObject popup = Make("ErrorPopUp");
        Label("ErrorText", popup);
        destroyer closing = popup.AddComponent<destroyer>();
        // The whole popup object, not the Close button, is what gets passed to DestroyGameObject.
        Press("Close", popup, () => closing.DestroyGameObject(popup));
        return popup;
    }
}
