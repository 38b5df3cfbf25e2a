using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;

/// <summary>A new start for each test: the engine stand-in reset, its own PlayerPrefs file, and the
/// game's statics back to their initial values.</summary>
static class Fresh
{
    public static string Prefs() => Path.Combine(Path.GetTempPath(), "busted-" + Guid.NewGuid().ToString("N") + ".prefs");

    /// <summary>Starts over on the given prefs file, as a new run of the program would.</summary>
    public static void Start(string prefsFile)
    {
        Engine.Reset();
        Engine.log = TextWriter.Null;
        Engine.prefsFile = prefsFile;
        PlayerPrefs.Reload();
        UnityEngine.Random.seed = 1;
        foreach (var (field, value) in initial) field.SetValue(null, value);
    }

    static readonly List<(FieldInfo, object)> initial = new List<(FieldInfo, object)>();

    static Fresh()
    {
        foreach (var type in typeof(_GameManager).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters) continue;
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) initial.Add((f, f.GetValue(null)));
        }
    }
}
