using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>Runs the program as play/ does, on the engine stand-in's fixed step: a fresh start on its
/// own PlayerPrefs file with the game's statics at their initial values, then keys and frames.</summary>
static class Game
{
    static readonly List<(FieldInfo, object)> initial = new List<(FieldInfo, object)>();

    static Game()
    {
        foreach (var type in typeof(_GameManager).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters) continue;
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) initial.Add((f, f.GetValue(null)));
        }
    }

    public static string NewPrefs() => Path.Combine(Path.GetTempPath(), "busted-" + Guid.NewGuid().ToString("N") + ".prefs");

    /// <summary>A new run of the program on that prefs file (a new one when null), before _start loads.</summary>
    public static string Boot(string prefs = null)
    {
        Engine.Reset();
        Engine.log = TextWriter.Null;
        Engine.prefsFile = prefs ??= NewPrefs();
        PlayerPrefs.Reload();
        UnityEngine.Random.seed = 1;
        foreach (var (field, value) in initial) field.SetValue(null, value);
        Scenes.Register();
        return prefs;
    }

    /// <summary>Loads _start, as play/ does, then the scene to play from, kept objects and all; setup
    /// runs once _start has loaded the saved game.</summary>
    public static void Load(string scene = "_start", Action setup = null)
    {
        Engine.Load("_start");
        Engine.Frame();
        setup?.Invoke();
        if (scene == "_start") return;
        Engine.Load(scene);
        Engine.Frame();
    }

    public static string Start(string scene = "_start", Action setup = null)
    {
        string prefs = Boot();
        Load(scene, setup);
        return prefs;
    }

    public static string Screen => Engine.Text();

    /// <summary>Presses a key, then runs that many seconds.</summary>
    public static void Press(string key, float seconds = 1)
    {
        Engine.Press(key);
        Engine.Run(seconds);
    }

    /// <summary>_game with control and the fade-in done, no tutorial, on a quiet road: the Generate trigger that wakes the
    /// spawn markers is off, so nothing appears but what a test places.</summary>
    public static void Drive(Action setup = null)
    {
        Start("_game", () => { _GameManager.TUTORIAL = false; setup?.Invoke(); });
        GameObject.FindGameObjectsWithTag("Generate")[0].SetActive(false);
        Engine.Run(1);
    }

    public static Transform Player => _GameManager.PLAYER;

    /// <summary>A prefab placed on the road, dz ahead of the player, in the lane at x.</summary>
    public static GameObject Place(string prefab, float dz, float x) =>
        (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab), new Vector3(x, 0, Player.position.z + dz), Quaternion.identity);

    /// <summary>Runs frames until the condition holds, at most that many seconds; true when it held.</summary>
    public static bool Until(Func<bool> condition, float seconds = 10)
    {
        for (int i = (int)(seconds / Engine.step); i > 0; i--)
        {
            if (condition()) return true;
            Engine.Frame();
        }
        return condition();
    }
}
