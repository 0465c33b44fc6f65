// The game's scenes as Unity would load them from the scene files: the objects, their names, tags, boxes
// and components, with the fields and buttons that the editor wires. Art is left out: a picture is an empty object.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SceneManager.LoadPending runs these builders while Object.building is set, so AddComponent calls
/// no Awake or OnEnable yet. Every field can therefore be wired first, and the new root objects are
/// woken only after the builder returns.
/// </summary>
internal static class Scenes
{
    public static void BuildMainMenu()
    {
        GameObject canvas = Make("MainMenuCanvas");
        GameObject square = Make("Square", active: false);
        GameObject controls = Make("Controls", active: false);
        GameObject options = Make("Options", active: false);
        GameObject wallpaperMode = Make("WallpaperMode", active: false);
        GameObject gameplayWallpaper = Make("GameplayWallpaper", active: false);
        GameObject movingWallpaper = Make("GameplayMovingWallpaper", active: false);
        GameObject menuWallpaper = Make("MenuWallpaper", active: false);
        // The arguments after the object go in pairs of field name and value, and each name must
        // match a field of the script exactly.
        MainMenu menu = Add<MainMenu>(Make("MainMenu"), "MainMenuCanvas", canvas, "Options", options, "Controls", controls,
            "WallpaperMode", wallpaperMode, "GameplayWallpaper", gameplayWallpaper, "GameplayMovingWallpaper", movingWallpaper,
            "MenuWallpaper", menuWallpaper, "Background", Make("Background"), "Square", square);
        Click(Make("Start Button", canvas), menu.GameStart);
        Click(Make("Controls Button", canvas), menu.GameControls);
        Click(Make("Options Button", canvas), menu.GameOptions);
        Click(Make("Exit Button", canvas), menu.GameExit);
        // Controls and Options each get a Back Button of the same name, and only the panel that is
        // shown makes its button clickable.
        Click(Make("Back Button", controls), menu.BackToMenu);

        options.AddComponent<OptionsScript>();
        Volume(options);
        Click(Make("Wallpaper Mode Button", options), menu.WallpaperModeActivate);
        Click(Make("Back Button", options), menu.BackToMenu);
        Click(Make("Gameplay Wallpaper Button", wallpaperMode), menu.GWActivate);
        Click(Make("Gameplay Moving Wallpaper Button", wallpaperMode), menu.GMWActivate);
        Click(Make("Menu Wallpaper Button", wallpaperMode), menu.MWActivate);
        // The four layers are children of GameplayMovingWallpaper, so they stay inactive with it
        // and move whenever its position is set.
        Add<WallpaperMoveScript>(movingWallpaper, "backgroundStars", Make("Stars", movingWallpaper),
            "backgroundBack", Make("Back", movingWallpaper), "backgroundCloudsFar", Make("Clouds Far", movingWallpaper),
            "backgroundCloudsClose", Make("Clouds Close", movingWallpaper));

        // The music object's prefab: the menu theme, then the game theme.
        GameObject music = GameObject.Prefab("BGM");
        music.tag = "MusicPlay";
        // Components keep the order they were added in, so GetComponents gives the menu theme at
        // index 0 and the game theme at 1.
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioSource>();
        // The field gets the prefab itself, which is outside the scene, so no frame updates it and
        // no search finds it until it is instantiated.
        Add<MusicPlayerScript>(Make("MusicPlayer"), "BGM", music);
    }

    public static void BuildGame()
    {
        GameObject player = Make("Player", x: -5);
        player.tag = "Player";
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        // With gravity 9.81 times this scale, the falling player's downward speed grows by about
        // 58.9 per second, about 0.98 per 1/60 s frame.
        body.gravityScale = 6;
        // The player's 1 by 1 box at y 0 spans -0.5 to 0.5. Ground, at y -1 with height 1, tops
        // out at -0.5, so the player starts resting on it.
        Box(player, 1, 1, false);
        // Make sets the world position before parenting, so a child's coordinates are world values
        // and must repeat the player's x of -5. This thin trigger spans y -0.6 to -0.4 around the
        // player's bottom edge, so it overlaps Ground while the player stands there.
        GameObject feet = Make("Floor Detection", player, x: -5, y: -0.5f);
        Box(feet, 0.8f, 0.2f, true);
        FloorDetectionScript floor = feet.AddComponent<FloorDetectionScript>();
        GameObject collector = Make("CoinCollector", player, x: -5);
        // A trigger box the size of the player's. It has no body of its own; the player's
        // Rigidbody2D on its parent lets its contacts count.
        Box(collector, 1, 1, true);
        CoinCollectorScript coins = Add<CoinCollectorScript>(collector, "coinCollected", collector.AddComponent<AudioSource>());
        PlayerScript playerScript = Add<PlayerScript>(player, "floorScript", floor, "rb", body,
            "playerJump", player.AddComponent<AudioSource>(), "animator", player.AddComponent<Animator>());
        // The floor script exists before the player script, so this back-reference is set
        // afterwards; the same holds for logicScript and pauseButtonScript below.
        Wire(floor, "playerScript", playerScript);

        // The long starting ground is a scene object. The three platform types, of width 3, 4 and
        // 5, are prefabs kept out of the scene for copying.
        Moving(Make("Ground", y: -1), "Floor", 30, 1, false);
        GameObject[] grounds = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            grounds[i] = Moving(GameObject.Prefab($"Ground {i + 1}"), "Floor", 3 + i, 0.5f, false);
        }
        GameObject coin = Moving(GameObject.Prefab("Coin"), "Coin", 0.5f, 0.5f, true);
        coin.AddComponent<CoinCollectionScript>();
        GameObject spawner = Make("GroundSpawner", x: 12);
        GroundSpawnScript spawn = Add<GroundSpawnScript>(spawner, "GroundTypeOne", grounds[0], "GroundTypeTwo", grounds[1],
            "GroundTypeThree", grounds[2], "Coin", coin);
        GameObject particles = Make("Particle System");
        particles.AddComponent<ParticleSystem>();

        GameObject points = Make("Points");
        GameObject gameOverScreen = Make("GameOverScreen", active: false);
        Text scoreText = Make("Score Text", gameOverScreen).AddComponent<Text>();
        Make("Record", gameOverScreen).AddComponent<Text>();
        Add<GameOver>(gameOverScreen, "pointsText", scoreText);
        GameObject logic = Make("GameLogic");
        // The move-script fields point at the LevelMovement components on the prefabs, not on any
        // spawned copies.
        GameLogicScript logicScript = Add<GameLogicScript>(logic, "myText", points.AddComponent<Text>(), "Player", player,
            "groundSpawner", spawner, "script", playerScript, "coinCollector", coins, "coinMoveScript", coin.GetComponent<LevelMovement>(),
            "Ground1MoveScript", grounds[0].GetComponent<LevelMovement>(), "Ground2MoveScript", grounds[1].GetComponent<LevelMovement>(),
            "Ground3MoveScript", grounds[2].GetComponent<LevelMovement>(), "ParticleSystem", particles.AddComponent<CoinParticleScript>(),
            "bestScore", scoreText, "GameOverScreen", gameOverScreen, "Points", points, "playerDeath", logic.AddComponent<AudioSource>());
        Wire(playerScript, "logicScript", logicScript);
        Wire(spawn, "logicScript", logicScript);
        Click(Make("Restart Button", gameOverScreen), logicScript.Restart);
        Click(Make("Exit Button", gameOverScreen), logicScript.Exit);
        Make("RecordKeeper").AddComponent<RecordKeeperScript>();

        GameObject pauseButton = Make("Pause Button");
        GameObject options = Make("Options", active: false);
        PauseButtonScript pause = Add<PauseButtonScript>(pauseButton, "options", options, "gameLogicScript", logicScript, "playerRb", body);
        Click(pauseButton, pause.OnPause);
        Wire(playerScript, "pauseButtonScript", pause);
        OptionsScript optionsScript = Add<OptionsScript>(options, "pauseButton", pauseButton, "pauseButtonScript", pause);
        Volume(options);
        Click(Make("Continue Button", options), optionsScript.Continue);
        Click(Make("Main Menu Button", options), optionsScript.ToMainMenu);

        GameObject camera = Make("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Add<CameraScript>(camera, "player", player, "backgroundStars", Make("Stars"), "backgroundBack", Make("Back"),
            "backgroundCloudsFar", Make("Clouds Far"), "backgroundCloudsClose", Make("Clouds Close"));
    }

    private static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        GameObject gameObject = new GameObject(name);
        // Position comes before the parent because a Transform moves its children only when its
        // own position is set, so the world value given here is kept once the object is attached.
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    // A component with its fields set as the scene file sets them: name, value, name, value...
    private static T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new()
    {
        T component = gameObject.AddComponent<T>();
        Wire(component, fields);
        return component;
    }

    private static void Wire(Component component, params object[] fields)
    {
        // Fields go in name, value pairs. An odd count makes fields[i + 1] throw, and a name that
        // matches no field gives null and a NullReferenceException from SetValue.
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo field = component.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(component, fields[i + 1]);
        }
    }

    private static void Click(GameObject gameObject, Action onClick)
    {
        // The button passes itself to its listeners; the wrapper drops it and calls the bound
        // script method.
        gameObject.AddComponent<Button>().onClick.AddListener(button => onClick());
    }

    // A box that scrolls to the left: the ground, a platform or a coin.
    private static GameObject Moving(GameObject gameObject, string tag, float width, float height, bool trigger)
    {
        gameObject.tag = tag;
        Box(gameObject, width, height, trigger);
        gameObject.AddComponent<LevelMovement>();
        return gameObject;
    }

    private static void Box(GameObject gameObject, float width, float height, bool trigger)
    {
        Collider2D box = gameObject.AddComponent<Collider2D>();
        // The box is centred on the object, so a width of 30 at x 0 spans -15 to 15.
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    // The volume controls of the menu's options and of the game's pause screen.
    private static void Volume(GameObject options)
    {
        // The same Music Slider and SFX Slider names appear in both scenes, so the host's slide
        // command works alike on the menu options and the pause screen.
        GameObject music = Make("Music Slider", options);
        music.AddComponent<Slider>();
        music.AddComponent<MusicSliderScript>();
        GameObject effects = Make("SFX Slider", options);
        effects.AddComponent<Slider>();
        effects.AddComponent<SFXSliderScript>();
        Make("Music Volume Text", options).AddComponent<Text>();
        Make("SFX Volume Text", options).AddComponent<Text>();
    }
}
