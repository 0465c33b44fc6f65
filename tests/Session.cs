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
        Program.Start();
    }

    protected static string Do(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines)
        {
            Program.Run(line, output);
        }
        return output.ToString();
    }

    protected static bool OnScreen(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    protected static AudioSource[] Themes()
    {
        return GameObject.FindGameObjectWithTag("MusicPlay").GetComponent<BackgroundMusicScript>().Themes;
    }
}
