using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's state is static, as in one Unity process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch of the scenes that example/ builds, and drives them with
/// the start's own commands.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest(bool firstFrame = true)
    {
        Console.SetOut(output);
        Scenes.Launch(firstFrame);
    }

    protected string Said { get { return output.ToString(); } }

    /// <summary>Runs the commands and returns what they printed; no script may throw.</summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands) Program.Command(command);
        string said = output.ToString().Substring(start);
        Assert.DoesNotContain("Exception", said);
        return said;
    }

    protected static int Count(string said, string line) { return Regex.Matches(said, Regex.Escape(line)).Count; }

    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    /// <summary>Which of the named objects are active, in the order given.</summary>
    protected static string Visible(params string[] names) { return string.Join(" ", names.Where(Shown)); }

    protected static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    protected static float Fill(string name) { return GameObject.Find(name).GetComponent<Image>().fillAmount; }

    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    protected static T Live<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    /// <summary>Picks the level in the menu and plays it, up to the hint.</summary>
    protected string Play(int level)
    {
        return Run("LevelManager.LevelLoad " + level, "UIManager.OnLevelPlay", "wait 1");
    }

    protected string Kill(int zombies)
    {
        return Run(Enumerable.Repeat("GameUI.KillsCounter", zombies).ToArray());
    }
}
