using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game with no saved state and drives it through the player's commands, as a user
/// clicks through it; reads what the stand-ins printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        File.Delete(PlayerPrefs.File);
        Console.SetOut(output);
        GamePlayer.Load();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        AppStoreBilling.paid = false;
    }

    /// <summary>What was printed since the last commands.</summary>
    protected string Printed { get { return output.ToString(); } }

    /// <summary>Follows the commands and returns what they printed; an engine error or a refused command fails.</summary>
    protected string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
            GamePlayer.Execute(command);
        Assert.DoesNotContain("[error]", Printed);
        Assert.DoesNotContain("cannot", Printed);
        return Printed;
    }

    protected static GameManager Game { get { return GameManager.Instance; } }
    protected static string Top { get { return GamePlayer.TopPanel().name; } }
    protected static GameObject Find(string path) { return GamePlayer.Find(path); }
    protected static bool Shown(string path) { return Find(path).activeInHierarchy; }
    protected static UITexture Picture(string path) { return Find(path).GetComponent<UITexture>(); }
    protected static string Art(string path) { return Picture(path).mainTexture?.name; }

    /// <summary>Opens the dress-up screen for the character.</summary>
    protected void DressUp(int character)
    {
        Do("click Play", "click Characters/" + character, "wait 1.5");
    }

    /// <summary>Wears the item of that kind (tab name) and lets its flight end.</summary>
    protected string Wear(string kind, string item)
    {
        return Do("click Tabs/" + kind, "click List/" + kind + "/" + item, "wait 1");
    }

    /// <summary>Unlocks the item shown in the top panel's watch-video popup with a rewarded video.</summary>
    protected string WatchVideo()
    {
        return Do("click Watch", "wait 6.5");
    }
}
