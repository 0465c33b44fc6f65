// The game's scenes as Unity would load them from the scene files: the objects, their names, tags, boxes
// and components, with the fields and buttons that the editor wires. Art is left out: a picture is an empty object.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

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
        MainMenu menu = Add<MainMenu>(Make("MainMenu"), "MainMenuCanvas", canvas, "Options", options, "Controls", controls,
            "WallpaperMode", wallpaperMode, "GameplayWallpaper", gameplayWallpaper, "GameplayMovingWallpaper", movingWallpaper,
            "MenuWallpaper", menuWallpaper, "Background", Make("Background"), "Square", square);
        Click(Make("Start Button", canvas), menu.GameStart);
        Click(Make("Controls Button", canvas), menu.GameControls);
        Click(Make("Options Button", canvas), menu.GameOptions);
        Click(Make("Exit Button", canvas), menu.GameExit);
        Click(Make("Back Button", controls), menu.BackToMenu);

        options.AddComponent<OptionsScript>();
        Volume(options);
        Click(Make("Wallpaper Mode Button", options), menu.WallpaperModeActivate);
        Click(Make("Back Button", options), menu.BackToMenu);
        Click(Make("Gameplay Wallpaper Button", wallpaperMode), menu.GWActivate);
        Click(Make("Gameplay Moving Wallpaper Button", wallpaperMode), menu.GMWActivate);
        Click(Make("Menu Wallpaper Button", wallpaperMode), menu.MWActivate);
        Add<WallpaperMoveScript>(movingWallpaper, "backgroundStars", Make("Stars", movingWallpaper),
            "backgroundBack", Make("Back", movingWallpaper), "backgroundCloudsFar", Make("Clouds Far", movingWallpaper),
            "backgroundCloudsClose", Make("Clouds Close", movingWallpaper));

        // The music object's prefab: the menu theme, then the game theme.
        GameObject music = GameObject.Prefab("BGM");
        music.tag = "MusicPlay";
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioSource>();
        Add<MusicPlayerScript>(Make("MusicPlayer"), "BGM", music);
    }

    private static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        GameObject gameObject = new GameObject(name);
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
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo field = component.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(component, fields[i + 1]);
        }
    }

    private static void Click(GameObject gameObject, Action onClick)
    {
        gameObject.AddComponent<Button>().onClick.AddListener(button => onClick());
    }

    // The volume controls of the menu's options and of the game's pause screen.
    private static void Volume(GameObject options)
    {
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
