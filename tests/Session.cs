/*
 * Base class for the tests. Its constructor restarts the program before every test, and its
 * helpers send typed command lines and read back scene objects by name.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts and the engine's stand-in share static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the example, typed into as the README shows.
public abstract class Session
{
    protected Session()
    {
        // xUnit builds a new instance for each test, so every test starts from the main menu.
        Program.Start();
    }

    protected static string Do(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines)
        {
            Program.Run(line, output);
        }
        // The output of all the lines is returned as one string, so tests can look for an error
        // message from any of them.
        return output.ToString();
    }

    protected static bool OnScreen(string name)
    {
        // GameObject.Find only finds active objects, so a hidden panel counts as off screen.
        return GameObject.Find(name) != null;
    }

    protected static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    // Runs frames while the object moves left; gives where it was last and where it came back to.
    protected static (float Last, float Back) UntilItLoops(string name)
    {
        Transform transform = GameObject.Find(name).transform;
        float last = transform.position.x;
        // One frame runs before the loop, so the first comparison already sees movement; the loop
        // stops at the first frame where x does not decrease, or after 30 seconds.
        Do("frames 1");
        for (int frame = 0; frame < 60 * 30 && transform.position.x < last; frame++)
        {
            last = transform.position.x;
            Do("frames 1");
        }
        return (last, transform.position.x);
    }

    protected static AudioSource[] Themes()
    {
        // The music object is looked up again on each call, so the result follows the scene that
        // is loaded now.
        return GameObject.FindGameObjectWithTag("MusicPlay").GetComponent<BackgroundMusicScript>().Themes;
    }
}
