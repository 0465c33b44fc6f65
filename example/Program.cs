// Plays Unity's part for the game: registers the scenes, starts in the main menu and runs the frames,
// taking keys and clicks as commands from standard input (see the README).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // The loop ends when standard input closes or once Application.Quit has cleared isPlaying.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line, Console.Out);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("Commands: frames N, press KEY, release KEY, click NAME, slide NAME VALUE, show");
            }
        }
    }

    // Starts a run in the main menu and plays its first frame.
    public static void Start()
    {
        SceneManager.AddScene("MainMenu", Scenes.BuildMainMenu);
        SceneManager.AddScene("Game", Scenes.BuildGame);
        // Start only queues the scene. The Frame after it builds the scene and runs the first
        // Awake, Start and Update, so a first show already sees the menu.
        Application.Start("MainMenu");
        Application.Frame();
    }

    public static void Run(string line, TextWriter output)
    {
        // Splitting into at most two parts keeps the spaces in the rest: "click Start Button"
        // gives the command click and the name Start Button.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "frames":
                // A count of zero or less runs no frame, and the loop also stops early once the
                // game quits.
                for (int i = int.Parse(rest); i > 0 && Application.isPlaying; i--)
                {
                    Application.Frame();
                }
                break;
            case "press":
                Input.Press(Enum.Parse<KeyCode>(rest));
                break;
            case "release":
                Input.Release(Enum.Parse<KeyCode>(rest));
                break;
            case "click":
                Button button = OnScreen<Button>(rest, output);
                // The listeners receive the clicked button itself; nothing happens when the search
                // found none.
                button?.onClick.Invoke(button);
                break;
            case "slide":
                // The value follows the last space because slider names contain spaces: "slide
                // Music Slider 0.5" gives the name Music Slider and the value 0.5.
                int space = rest.LastIndexOf(' ');
                Slider slider = OnScreen<Slider>(rest.Substring(0, space), output);
                if (slider != null)
                {
                    // The slider clamps to 0..1 and tells its listeners only when the clamped
                    // value differs, so "slide Music Slider 2" sets 1.
                    slider.value = float.Parse(rest.Substring(space + 1));
                }
                break;
            case "show":
                Show(output);
                break;
            default:
                throw new FormatException();
        }
    }

    private static T OnScreen<T>(string name, TextWriter output) where T : Component
    {
        // Only objects active in the hierarchy are searched, so controls on a hidden panel read as
        // not on screen. With two active objects of one name, the one earlier in the scene list is
        // taken.
        T found = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.gameObject.name == name);
        if (found == null)
        {
            output.WriteLine($"There is no {typeof(T).Name.ToLower()} \"{name}\" on screen.");
        }
        return found;
    }

    private static void Show(TextWriter output)
    {
        output.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        output.WriteLine("Buttons: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name)));
        foreach (Slider slider in UnityEngine.Object.FindObjectsOfType<Slider>())
        {
            output.WriteLine($"{slider.gameObject.name}: {slider.value}");
        }
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            output.WriteLine($"{text.gameObject.name}: {text.text}");
        }
        foreach (AudioSource sound in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying))
        {
            // The index tells apart several sources on one object, as on the music object, where
            // #0 is the source added first.
            int index = Array.IndexOf(sound.GetComponents<AudioSource>(), sound);
            output.WriteLine($"Playing: {sound.gameObject.name} #{index} at volume {sound.volume}");
        }
        // Only these three tags are listed, each with the world position of every active object
        // that carries it.
        foreach (string tag in new[] { "Player", "Floor", "Coin" })
        {
            foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag(tag))
            {
                output.WriteLine($"{tag}: {gameObject.name} at {gameObject.transform.position}");
            }
        }
    }
}
