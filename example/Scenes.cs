// The host's part: builds each scene's objects in code, as Unity loads them from the game's
// scenes, with the values a designer gives them in the editor and blank placeholders for art.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Ground objects get this layer, and the hero's GroundLayerMask is 1 &lt;&lt; 8 = 256, the
    /// mask that selects it.
    /// </summary>
    public const int GroundLayer = 8;

    /// <summary>The hero of the scene being played, null in the menu.</summary>
    public static GameObject Hero;

    /// <summary>
    /// Build indexes: 0 is the menu, 1 the tutorial (LevelIndex -1), 2 to 6 are Level1 to Level5
    /// with LevelIndex 0 to 4 (so LevelIndex is the build index minus 2), and 7 is infinity with
    /// LevelIndex 5.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene(0, "MainMenu", MainMenu);
        SceneManager.AddScene(1, "Tutorial", () => Level(-1, tutorial: true));
        for (var level = 0; level < 5; level++)
        {
            // A for-loop variable is shared by every lambda that captures it. Without this copy,
            // every level would be built with index 5, the value the loop ends on.
            var index = level;
            SceneManager.AddScene(level + 2, "Level" + (level + 1), () => Level(index));
        }
        SceneManager.AddScene(7, "Infinity", () => Level(5, infinity: true));
    }

    static void MainMenu()
    {
        // Cleared so that Report shows no hero while the menu is loaded.
        Hero = null;
        Obj("GameManager").AddComponent<GameManager>().LevelCount = 5;
        var sounds = Obj("SoundManager").AddComponent<SoundManager>();
        // Each name in AudioClipEnum must be a public field of SoundManager, because GetField
        // returns null for any other name and SetValue then throws. Each clip is named after its
        // field, and that name is what Report prints.
        foreach (var name in Enum.GetNames(typeof(AudioClipEnum)))
            typeof(SoundManager).GetField(name).SetValue(sounds, new AudioClip { name = name });
        var effects = Obj("EffectManager").AddComponent<EffectManager>();
        // The holder is inactive, so the effect templates beneath it are not active in the
        // hierarchy and their scripts are neither woken nor updated.
        var effectPrefabs = Obj("Prefabs", effects.gameObject, active: false);
        // The same rule holds here: every name in EffectEnum must be a public field of
        // EffectManager.
        foreach (var name in Enum.GetNames(typeof(EffectEnum)))
            typeof(EffectManager).GetField(name).SetValue(effects, Effect(effectPrefabs, name));
        // The shield effect lives 30 seconds; the other effects keep TimedLife's default.
        effects.ShieldedEffect.GetComponent<TimedLife>().LifeTime = 30;
        Obj("EventSystem").AddComponent<EventSystem>();

        var menu = Obj("Menu");
        var main = menu.AddComponent<MainMenuSript>();
        var switcher = menu.AddComponent<MenuSwitch>();
        main.MainMenuMusic = Music(menu, "MenuMusic");
        // Each chained assignment stores the submenu both in MenuSwitch and in a local used for
        // the buttons below.
        var first = switcher.firstMenu = Obj("FirstMenu", menu);
        var levels = switcher.levelMenu = Obj("LevelMenu", menu);
        var infinity = switcher.infiniteMenu = Obj("InfiniteMenu", menu);
        var options = switcher.optionsMenu = Obj("OptionsMenu", menu);
        Btn(first, "Levels", switcher.LevelModeMenu);
        Btn(first, "Infinity", switcher.InfiniteModeMenu);
        Btn(first, "Options", switcher.OptionsMenu);
        Btn(first, "Tutorial", main.LoadTutorial);
        Btn(first, "Quit", main.CloseApp);
        main.LevelButtons = new[]
        {
            Btn(levels, "Level 1", main.LoadLevelOne), Btn(levels, "Level 2", main.LoadLevelTwo), Btn(levels, "Level 3", main.LoadLevelThree),
            Btn(levels, "Level 4", main.LoadLevelFour), Btn(levels, "Level 5", main.LoadLevelFive)
        };
        Btn(levels, "Back", switcher.BackToFirst);
        main.InfinityModeButton = Btn(infinity, "Play Infinity", main.LoadInfinity);
        main.InfinityModeUnlockedText = Label(infinity, "InfinityUnlocked", "Infinity mode: how many sections can you clear?");
        main.InfinityModeLockedText = Label(infinity, "InfinityLocked", "Finish level five to unlock infinity mode");
        Btn(infinity, "Back", switcher.BackToFirst);
        VolumeSlider(options);
        // No listener can be passed yet, because the cheatscript exists only after it is added to
        // the button's object; the next line wires Click.
        var cheat = Btn(options, "Cheat", null).gameObject.AddComponent<cheatscript>();
        cheat.GetComponent<Button>().onClick.AddListener(cheat.Click);
        cheat.popuptext = Label(options, "GodModeText", "God mode on");
        Btn(options, "Back", switcher.BackToFirst);
    }

    /// <summary>The tutorial, a level (LevelIndex 0 to 4) or the infinity mode.</summary>
    static void Level(int levelIndex, bool tutorial = false, bool infinity = false)
    {
        // An inactive holder for templates that act only through their copies.
        var prefabs = Obj("Prefabs", active: false);
        // The hero starts at (0, 80) with radius 1, so its bottom is at 79. That is one unit above
        // the top of its starting ground, which is centred at 77.5 and one unit high, so its top
        // is at 78.
        var hero = Hero = Obj("Wielie", x: 0, y: 80, tag: "Player");
        hero.AddComponent<CircleCollider2D>().radius = 1;
        hero.AddComponent<SpriteRenderer>();
        var stats = hero.AddComponent<UnitStats>();
        var controller = hero.AddComponent<WiellieController>();
        controller.GroundLayerMask = 1 << GroundLayer;
        controller.JumpHitboxSize = new Vector2(0.4f, 0.2f);
        controller.moveParticles = Effect(prefabs, "MoveParticles");
        controller.breakParticles = Effect(prefabs, "BreakParticles");
        hero.AddComponent<WielieListener>();
        hero.AddComponent<StickToPlatform>();
        // In infinity mode this ground is named SpawnPlatform and is passed to Infinity as the
        // platform the first spawner sits on.
        var ground = Ground(infinity ? "SpawnPlatform" : "Ground", 0, 77.5f, 10);

        var level = Obj("LevelManager", y: 40).AddComponent<LevelManager>();
        level.LevelIndex = levelIndex;
        level.TimeToComplete = 120;
        level.Bounds = new Vector2(60, 100);
        level.Wielie = hero;
        var goals = Obj("GoalManager").AddComponent<GoalManager>();
        goals.GoalContainer = new GoalContainer();
        // Goals is indexed 0 to 3, so it must hold at least four entries. In infinity mode,
        // Infinity replaces all four values set here.
        var goal = goals.GoalContainer.Goals;
        Goal(goal[0], GoalType.TimeRemaining, 60, FormattedTextResource.TimeRemainingGoal);
        Goal(goal[1], GoalType.HealthRemaining, 50, FormattedTextResource.LifeRemainingGoal);
        Goal(goal[2], GoalType.PumpsCollected, 1, FormattedTextResource.PumpsCollectedGoal);
        Goal(goal[3], GoalType.HealthRemaining, 100, FormattedTextResource.LifeRemainingGoal);
        Obj("ScoreKeeper").AddComponent<ScoreKeeper>();
        Obj("EventSystem").AddComponent<EventSystem>();
        var music = Obj("LevelMusic");
        music.AddComponent<VolumeHandler>().volumeToHandle = Music(music, "LevelMusic");
        // levelAudio is a private field, filled the way the inspector would fill it. It gets the
        // same looping LevelMusic source that VolumeHandler handles.
        Set(stats, "levelAudio", music.GetComponent<AudioSource>());

        var heroCamera = Obj("HeroCamera", x: 0, y: 80).AddComponent<FollowObject>();
        heroCamera.target = hero.transform;
        // A z offset of -10 keeps the camera in front of the flat scene it follows.
        heroCamera.offset = new Vector3(0, 0, -10);
        heroCamera.followSpeed = 0.1f;
        var overviewCamera = Obj("OverviewCamera", x: 0, y: 40);
        Obj("Face", x: 0, y: 80).AddComponent<FollowRotation>().target = hero.transform;
        var tilt = Obj("Tilt").AddComponent<AccelerometerTiltController>();
        tilt.Limited = true;
        tilt.AngleRange = 60;

        var canvas = Obj("Canvas");
        var gui = canvas.AddComponent<GuiManager>();
        var hud = Obj("HUD", canvas);
        gui.StatScreen = Obj("StatScreen", hud);
        gui.StatText = Label(gui.StatScreen, "StatText", "");
        gui.StatText.gameObject.AddComponent<StatTracker>().statsToTrack = stats;
        // Created without a listener; OnPauseClick is added once PauseButtonScripts exists,
        // further down.
        var pause = Btn(hud, "Pause", null).gameObject;
        gui.TimerText = Label(canvas, "TimerText", "");
        // The pause menu and its options start hidden.
        var pauseMenu = Obj("PauseMenu", canvas, active: false);
        var optionsUi = Obj("OptionsUI", canvas, active: false);
        var restart = pauseMenu.AddComponent<Restart>();
        restart.OptionsUI = optionsUi;
        restart.PauseButton = pause;
        restart.StatScreen = gui.StatScreen;
        restart.PauseScreen = pauseMenu;
        Btn(pauseMenu, "Restart", restart.ReloadLevel);
        Btn(pauseMenu, "Main menu", restart.MainMenu);
        Btn(pauseMenu, "Options", restart.OptionsUIOpen);
        var optionsMenu = optionsUi.AddComponent<OptionMenuScript>();
        optionsMenu.PauseButton = pause;
        optionsMenu.StatScreen = gui.StatScreen;
        optionsMenu.PauseScreen = pauseMenu;
        VolumeSlider(optionsUi);
        Btn(optionsUi, "Back", optionsMenu.OptionsUIClose);
        Btn(optionsUi, "Main menu", optionsMenu.BackToMainMenu);
        var pauseScript = pause.AddComponent<PauseButtonScripts>();
        pauseScript.Sprite = pause.AddComponent<Image>();
        pauseScript.Paused = new Sprite { name = "Paused" };
        // Playing is also assigned to the image, so the button starts out showing the Playing
        // sprite.
        pauseScript.Playing = pauseScript.Sprite.sprite = new Sprite { name = "Playing" };
        pauseScript.menu = pauseMenu;
        pauseScript.OverviewCamera = overviewCamera;
        pauseScript.WiellieCamera = heroCamera.gameObject;
        pause.GetComponent<Button>().onClick.AddListener(pauseScript.OnPauseClick);

        gui.EndScreen = Obj("EndScreen", canvas);
        gui.CenterText = Label(gui.EndScreen, "CenterText", "");
        // The end screen's Restart goes through RestartScript, while the pause menu's and the win
        // screen's Restart buttons use Restart.ReloadLevel.
        Btn(gui.EndScreen, "Restart", gui.EndScreen.AddComponent<RestartScript>().RestartLevel);
        Btn(gui.EndScreen, "Main menu", restart.MainMenu);
        WinScreen(gui, restart);

        var start = Obj("GameStarter").AddComponent<StartGameScript>();
        start.Camera = heroCamera.gameObject;
        start.CameraOverview = overviewCamera;
        start.MainCharacter = hero;
        start.PauseButton = pause;
        start.Tilt = tilt.gameObject;

        if (tutorial)
        {
            var hints = Obj("Tutorial").AddComponent<TutScript>();
            hints.player = hero;
            hints.text = Label(canvas, "Hint", "");
        }
        // A scene gets either the infinity sections or the fixed set of hazards, never both.
        if (infinity)
            Infinity(level, goal, prefabs, ground);
        else
            Hazards(prefabs);
    }

    static void WinScreen(GuiManager gui, Restart restart)
    {
        // gui sits on Canvas, so the win screen becomes a child of the canvas.
        gui.WinScreen = Obj("WinScreen", gui.gameObject);
        var stars = Obj("Goals", gui.WinScreen).AddComponent<StarScript>();
        var rows = new List<GameObject>();
        // Builds four rows, each with a text and a star that has Background and Sprite children.
        // Report reads Sprite.activeSelf to print "star" or "no star".
        foreach (var name in new[] { "GoalOne", "GoalTwo", "GoalThree", "SpecialGoal" })
        {
            var row = Obj(name, stars.gameObject).AddComponent<GoalObject>();
            row.GoalText = Label(row.gameObject, name + "Text", "");
            row.star = Obj(name + "Star", row.gameObject).AddComponent<StarObject>();
            row.star.Background = Obj("Background", row.star.gameObject);
            row.star.Sprite = Obj("Star", row.star.gameObject);
            rows.Add(row.gameObject);
        }
        // Rows are assigned in the order they were built, so rows[3] is SpecialGoal.
        stars.GoalOne = rows[0];
        stars.GoalTwo = rows[1];
        stars.GoalThree = rows[2];
        stars.SpecialGoal = rows[3];
        var score = Obj("ScorePanel", gui.WinScreen).AddComponent<ScorePanelScript>();
        score.Time = LabelValue(score.gameObject, "Time", "Time remaining");
        score.Sections = LabelValue(score.gameObject, "Sections", "Sections cleared");
        gui.MainMenuButton = Btn(gui.WinScreen, "Main menu", restart.MainMenu);
        gui.RestartButton = Btn(gui.WinScreen, "Restart", restart.ReloadLevel);
        gui.ContinueButton = Btn(gui.WinScreen, "Continue", restart.NextLevel);
    }

    /// <summary>One of each hazard, pickup, enemy and platform along the way, and the finish.</summary>
    static void Hazards(GameObject prefabs)
    {
        // Tagged tree; each hit deals 10 damage with a movement penalty fraction of 0.5.
        var thorns = Trigger("Thorns", -5, 70, "tree").AddComponent<DamageCollision>();
        thorns.damage = 10;
        thorns.movementFractionPenatlyPerHit = 0.5f;
        var dagger = Trigger("Dagger", 5, 70);
        dagger.AddComponent<Animator>();
        dagger.AddComponent<FlyingDaggerMovement>();
        dagger.AddComponent<DamageCollision>().damage = 20;
        Nail(Trigger("Nail", -5, 60));
        Trigger("Pump", 0, 50).AddComponent<TyrePump>().HealAmount = 20;
        Trigger("Clock", 2, 50).AddComponent<ClockPickup>().TimeBonus = 10;
        Trigger("Shield", 4, 50).AddComponent<ShieldPickupScript>();
        Trigger("Pointer", 0, 75).AddComponent<PointerScript>();
        // The finish sits at the origin, 80 units below the hero's start.
        Trigger("Finish", 0, 0).AddComponent<VictoryCollision>();

        var rabbit = Obj("Rabbit", x: 10, y: 80, tag: "Mob");
        rabbit.AddComponent<BoxCollider2D>();
        // The right side runs first: HpMax becomes 10, then HpCurrent gets the same 10, both on
        // the one UnitStats just added.
        rabbit.AddComponent<UnitStats>().HpCurrent = rabbit.GetComponent<UnitStats>().HpMax = 10;
        rabbit.AddComponent<WielieListener>();
        // The projectile template sits under the inactive holder, so it acts only through copies.
        // Each copy moves at speed 5, deals 10 damage and lasts 3 seconds.
        var projectile = Trigger("Projectile", 0, 0, "Projectile", prefabs);
        projectile.AddComponent<MoveForward>().speed = 5;
        projectile.AddComponent<DamageCollision>().damage = 10;
        projectile.AddComponent<TimedLife>().LifeTime = 3;
        rabbit.AddComponent<RabbitScript>().projectile = projectile;

        // A kinematic body, 4 by 1 and tagged MovingPlatform, moved by PlatformMoverScript at
        // speed 2.
        var platform = Obj("Platform", x: -10, y: 40, tag: "MovingPlatform");
        platform.AddComponent<BoxCollider2D>().size = new Vector2(4, 1);
        platform.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        platform.AddComponent<PlatformMoverScript>().speed = 2;

        var spikes = Obj("Spikes", x: 10, y: 40);
        spikes.AddComponent<BoxCollider2D>().size = new Vector2(6, 1);
        var spiked = spikes.AddComponent<SpikedPlatform>();
        // The spike template also lives under Prefabs. SpikeList starts empty, and the three
        // placements sit at x -2, 0 and 2 with y 0.5, half the height of the one-unit platform.
        spiked.Spike = Nail(Trigger("Spike", 0, 0, parent: prefabs));
        spiked.SpikeList = new List<GameObject>();
        Set(spiked, "pseudoSpikeList", new[] { Place(-2, 0.5f), Place(0, 0.5f), Place(2, 0.5f) });
    }

    /// <summary>The spawn platform's spawner and the Up, Center and Down sections it picks from.</summary>
    static void Infinity(LevelManager level, Goal[] goal, GameObject prefabs, GameObject spawnPlatform)
    {
        level.InfinityMode = true;
        level.Seed = 2018;
        level.UseBounds = false;
        level.FallTime = 3;
        // All four goals are replaced: 3, 10 and 20 sections cleared, and 3 pickups collected.
        Goal(goal[0], GoalType.SectionsCleared, 3, FormattedTextResource.SectionsClearedGoal);
        Goal(goal[1], GoalType.SectionsCleared, 10, FormattedTextResource.SectionsClearedGoal);
        Goal(goal[2], GoalType.PickupsCollected, 3, FormattedTextResource.PickupsCollectedGoal);
        Goal(goal[3], GoalType.SectionsCleared, 20, FormattedTextResource.SectionsClearedGoal);
        var sections = Obj("SectionManager").AddComponent<SectionManager>();
        sections.SpawnPlatform = spawnPlatform;

        var wall = Obj("Wall", prefabs);
        wall.AddComponent<BoxCollider2D>();
        var spawnerPrefab = Obj("Spawner", prefabs).AddComponent<SectionSpawner>();
        spawnerPrefab.WallPrefab = wall;
        var entry = Trigger("Entry", 0, 0, parent: prefabs);
        entry.AddComponent<SectionEntry>();
        var ground = Obj("Ground", prefabs);
        ground.layer = GroundLayer;
        ground.AddComponent<BoxCollider2D>();
        // The order matters: 0 is the pump, 1 the clock and 2 the nail. Section's miscIndex picks
        // from this array, so Up sections carry the pump, Center the clock and Down the nail.
        var misc = new[] { Trigger("Pump", 0, 0, parent: prefabs), Trigger("Clock", 0, 0, parent: prefabs), Nail(Trigger("Nail", 0, 0, parent: prefabs)) };
        misc[0].AddComponent<TyrePump>().HealAmount = 20;
        // ClockPickup's TimeBonus keeps its default here, unlike the 10 given in the fixed levels.
        misc[1].AddComponent<ClockPickup>();

        var templates = Obj("SectionTemplates", tag: "SectionTemplates").AddComponent<SectionTemplates>();
        // One template per direction: rising 4, level, and falling 4.
        templates.Up = new[] { Section(prefabs, "UpSection", 4, 0, ground, misc, entry, spawnerPrefab.gameObject) };
        templates.Center = new[] { Section(prefabs, "CenterSection", 0, 1, ground, misc, entry, spawnerPrefab.gameObject) };
        templates.Down = new[] { Section(prefabs, "DownSection", -4, 2, ground, misc, entry, spawnerPrefab.gameObject) };
        // A child of the spawn platform at local (5, 0.5), which is its right end and top edge,
        // since the platform is 10 wide and 1 high around its centre. IsSpawn is set only on this
        // spawner.
        var spawner = Obj("Spawner", sections.SpawnPlatform, x: 5, y: 0.5f).AddComponent<SectionSpawner>();
        spawner.IsSpawn = true;
        spawner.WallPrefab = wall;
    }

    /// <summary>A section twenty units long that climbs by rise: its ground, one pickup or hazard, entry and spawner.</summary>
    static GameObject Section(GameObject prefabs, string name, float rise, int miscIndex, GameObject ground, GameObject[] misc, GameObject entry, GameObject spawner)
    {
        var builder = Obj(name, prefabs).AddComponent<SectionBuilder>();
        // The floor is 20 by 1 and centred at x 10, so it spans x 0 to 20 with its top at rise /
        // 2. For Up, with rise 4: floor centre y 1.5, top 2, item at y 3, entry at (0, 1), and the
        // next spawner at (20, 5).
        var floor = Place(10, rise / 2 - 0.5f);
        floor.scale = new Vector2(20, 1);
        // These SectionBuilder fields are private, so they go through Set. Each pseudo list pairs
        // with its prefab field to give where copies are placed.
        Set(builder, "terrainPrefabs", new[] { ground });
        Set(builder, "pseudoTerrain", new[] { floor });
        Set(builder, "miscPrefabs", misc);
        var item = Place(10, rise / 2 + 1);
        item.prefabIndex = miscIndex;
        Set(builder, "pseudoMisc", new[] { item });
        Set(builder, "entryPrefab", entry);
        Set(builder, "pseudoEntry", Place(0, 1));
        Set(builder, "spawnerPrefab", spawner);
        Set(builder, "pseudoSpawner", Place(20, rise + 1));
        return builder.gameObject;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        var obj = new GameObject(name) { tag = tag };
        // SetParent with worldPositionStays false, followed by localPosition, makes x and y
        // relative to the parent; without a parent they are world coordinates.
        if (parent != null) obj.transform.SetParent(parent.transform, false);
        obj.transform.localPosition = new Vector3(x, y);
        // With active false the object is built switched off, which is how every template is kept
        // from running.
        obj.SetActive(active);
        return obj;
    }

    static GameObject Trigger(string name, float x, float y, string tag = "Untagged", GameObject parent = null)
    {
        var obj = Obj(name, parent, x, y, tag);
        // Trigger colliders, so contacts with these objects produce trigger messages rather than
        // collision ones.
        obj.AddComponent<BoxCollider2D>().isTrigger = true;
        return obj;
    }

    static GameObject Ground(string name, float x, float y, float width)
    {
        var ground = Obj(name, x: x, y: y);
        ground.layer = GroundLayer;
        ground.AddComponent<BoxCollider2D>().size = new Vector2(width, 1);
        return ground;
    }

    static GameObject Nail(GameObject nail)
    {
        nail.AddComponent<NailScript>().death_by_NAIL = new Sprite { name = "PoppedNail" };
        return nail;
    }

    /// <summary>An effect prefab: it plays its animation and lives out its TimedLife.</summary>
    static GameObject Effect(GameObject holder, string name)
    {
        var effect = Obj(name, holder);
        effect.AddComponent<Animator>();
        effect.AddComponent<TimedLife>();
        return effect;
    }

    static AudioSource Music(GameObject owner, string clip)
    {
        var source = owner.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        // Looping is what marks a source as music when Report lists what is playing.
        source.loop = true;
        return source;
    }

    static Text Label(GameObject parent, string name, string words)
    {
        var text = Obj(name, parent).AddComponent<Text>();
        text.text = words;
        return text;
    }

    static UILabelValueObject LabelValue(GameObject parent, string name, string caption)
    {
        var pair = Obj(name, parent).AddComponent<UILabelValueObject>();
        pair.Label = Label(pair.gameObject, name + "Label", caption);
        pair.Value = Label(pair.gameObject, name + "Value", "");
        return pair;
    }

    static Button Btn(GameObject parent, string name, Action click)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        // A null click leaves the button without a listener, so the caller can add one once its
        // target exists.
        if (click != null) button.onClick.AddListener(click);
        return button;
    }

    static void VolumeSlider(GameObject parent)
    {
        // Named Volume, the name the slide command looks for. MasterVolumeSliderScript keeps the
        // slider and hears each change through OnValueChanged.
        var slider = Obj("Volume", parent).AddComponent<Slider>();
        var script = slider.gameObject.AddComponent<MasterVolumeSliderScript>();
        script.sliderfound = slider;
        slider.onValueChanged.AddListener(script.OnValueChanged);
    }

    static void Goal(Goal goal, GoalType type, float value, FormattedTextResource label)
    {
        goal.GoalType = type;
        goal.GoalValue = value;
        // LabelFormat takes the caption of the given text resource.
        goal.LabelFormat = label.Caption;
    }

    static PseudoObject Place(float x, float y) => new PseudoObject { position = new Vector2(x, y) };

    /// <summary>Sets a serialized private field, as the editor's inspector does.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>The first object of that name, active ones only unless includeInactive.</summary>
    public static GameObject Find(string name, bool includeInactive = false)
    {
        // Returns the first match in FindObjectsOfType's order, or null when none matches. Program
        // calls it without includeInactive, so objects under the inactive Prefabs holders are
        // passed over.
        foreach (var transform in UnityEngine.Object.FindObjectsOfType<Transform>(includeInactive))
            if (transform.name == name) return transform.gameObject;
        return null;
    }
}
