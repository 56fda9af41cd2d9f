using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through play/ with nothing saved and no service signed in, and plays typed
/// commands as a player would, returning what the console shows.
/// </summary>
public abstract class Session
{
    protected const string StorePage = "open https://play.google.com/store/apps/details?id=com.examplegames.soccer.penalty.kicks";

    protected const string Kick = "swipe 540 300 540 900";

    readonly StringWriter console = new StringWriter();

    protected Session()
    {
        PlayerPrefs.DeleteAll();
        foreach (var field in typeof(P31Error).Assembly.GetTypes().Where(t => t.Namespace == "Prime31" && !t.IsNested).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            field.SetValue(null, null);
        }
        Console.SetOut(console);
    }

    protected string Start(params string[] commands)
    {
        int from = console.GetStringBuilder().Length;
        Play.Start();
        return console.ToString().Substring(from) + Do(commands);
    }

    protected string Do(params string[] commands)
    {
        int from = console.GetStringBuilder().Length;
        foreach (var command in commands)
        {
            Play.Do(command);
        }
        return console.ToString().Substring(from);
    }

    /// <summary>
    /// From the pause panel of either mode: Continue lets time run again, Exit opens the exit
    /// panel and NoExit closes it.
    /// </summary>
    protected void ContinueAndTheExitPanel()
    {
        Do("click ButtonHandler Continue");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1f, Time.timeScale);
        Do("click ButtonHandler Exit");
        Assert.True(Shown("QuitPanel"));
        Do("click ButtonHandler NoExit");
        Assert.False(Shown("QuitPanel"));
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
