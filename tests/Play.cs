using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scenes frame by frame, as the start does; what the game prints and logs is
/// kept, and a script's exception fails the test.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly string data = Directory.CreateTempSubdirectory().FullName;
    protected readonly StringWriter output = new StringWriter(), log = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Console.SetError(log);
        Engine.Clear();
        Application.isWebPlayer = false;
        Application.persistentDataPath = data;
        Scenes.Register();
    }

    public void Dispose()
    {
        Directory.Delete(data, true);
        Assert.DoesNotContain("Exception", log.ToString());
    }

    protected static void Hold(int frames, params string[] words)
    {
        Input.Hold(words);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    /// <summary>The first T on an object of the scene by that name, shown or not.</summary>
    protected static T Find<T>(string name) => Engine.Objects.Where(o => o.name == name).Select(o => o.GetComponent<T>()).First(c => c != null);

    protected static PlayerAvatar Player => PlayerAvatar.player;

    /// <summary>Loads the rooms and runs their first frame.</summary>
    protected static void StartRun()
    {
        Engine.Load("rooms");
        Hold(1);
    }

    /// <summary>Takes the entrance's key and goes through the locked east door into the bat cave.</summary>
    protected static void EnterCave()
    {
        StartRun();
        Hold(60, "RightArrow");
        Hold(80, "UpArrow");
        Hold(63, "RightArrow");
        Hold(1, "Space");
    }

    /// <summary>Walks up through the entrance's open north door into the switch room.</summary>
    protected static void EnterSwitchRoom()
    {
        StartRun();
        Hold(165, "UpArrow");
        Hold(1, "Space");
    }

    protected int Count(string text) => output.ToString().Split(text).Length - 1;
}
