using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// The engine and the scripts' state are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with new saved values, loads its scene through the program's scene table and
/// drives it with taps and frames; what the game prints is kept in Printed.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Environment.SetEnvironmentVariable("DEVICE_MODEL", null);
        Engine.Reset();
        Scenes.Register();
        Console.SetOut(printed);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsFile);
    }

    protected string Printed { get { return printed.ToString(); } }

    protected static string Scene { get { return Application.loadedLevelName; } }

    /// <summary>Loads the scene and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Run(1);
    }

    protected static void Tap(float x, float y)
    {
        Engine.Touch(x, y);
        Engine.Release();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

    protected static List<GameObject> Tagged(string tag)
    {
        return Engine.Objects.Where(thing => thing.activeInHierarchy && thing.tag == tag).ToList();
    }

    protected static GameObject Player { get { return Find("player"); } }

    protected static plusmovement Runner { get { return Player.GetComponent<plusmovement>(); } }

    protected static spawninghurdles Spawner { get { return Find("spawner").GetComponent<spawninghurdles>(); } }

    /// <summary>Loads main, with no hurdle batches when calm, and taps the player to start the run.</summary>
    protected static void StartRun(bool calm)
    {
        Load("main");
        if (calm) spawninghurdles.numberofobects = 0;
        Tap(160, 64);
    }

    /// <summary>Puts a copy of a prefab of the run just above the player, to fall onto it.</summary>
    protected static GameObject Drop(GameObject prefab, float dx = 0, float dy = 2)
    {
        Vector3 at = Player.transform.position;
        return UnityEngine.Object.Instantiate(prefab, new Vector3(at.x + dx, at.y + dy, 0), Quaternion.identity);
    }

    protected static GameObject Hurdle { get { return Spawner.prefab.gameObject; } }

    protected static GameObject Coin { get { return Spawner.coinprefab.gameObject; } }

    /// <summary>Two hurdles onto the player: the starting shield takes the first, the second hits.</summary>
    protected static void Crash()
    {
        Drop(Hurdle);
        Assert.True(RunUntil(() => !Runner.bubblechild.activeInHierarchy, 30));
        Drop(Hurdle);
        Assert.True(RunUntil(() => Runner.explosion1.activeInHierarchy, 30));
    }

    /// <summary>Runs frames until done, at most the given number; true when done.</summary>
    protected static bool RunUntil(Func<bool> done, int frames)
    {
        for (int i = 0; i < frames && !done(); i++) Engine.Run(1);
        return done();
    }

    /// <summary>Holds the finger on the player's row under the lowest falling thing with the tag,
    /// frame by frame, until done; true when done.</summary>
    protected static bool Chase(string tag, Func<bool> done, int frames)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            GameObject target = Tagged(tag).Where(thing => thing.transform.position.y > -3)
                .OrderBy(thing => thing.transform.position.y).FirstOrDefault();
            if (target == null || Player == null) Engine.Run(1);
            else Engine.Touch(Math.Clamp(160 + target.transform.position.x * 32, 0, 320), 64);
        }
        Engine.Release();
        return done();
    }
}
