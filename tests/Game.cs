using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, in a fresh process state: a new save folder, the game's
/// static fields back to their first values, the engine and services reset.
/// </summary>
public static class Game
{
    static readonly List<(FieldInfo field, object value)> firstStatics = SnapshotStatics();
    public static string SaveFolder;

    static List<(FieldInfo, object)> SnapshotStatics()
    {
        var list = new List<(FieldInfo, object)>();
        foreach (Type t in typeof(scoreKeeper).Assembly.GetTypes())
        {
            if (t.IsGenericTypeDefinition) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly) list.Add((f, Copy(f.GetValue(null))));
        }
        return list;
    }

    static object Copy(object v)
    {
        if (v is Array a) return a.Clone();
        if (v is IDictionary d)
        {
            IDictionary copy = (IDictionary)Activator.CreateInstance(v.GetType());
            foreach (DictionaryEntry e in d) copy.Add(e.Key, Copy(e.Value));
            return copy;
        }
        if (v is IList) return Activator.CreateInstance(v.GetType(), v);
        return v;
    }

    /// <summary>A new process: engine, services and the game's statics reset; keepSaves keeps the save folder (the next start).</summary>
    public static void Fresh(bool keepSaves = false)
    {
        Driver.Reset();
        Driver.Quiet = true;
        foreach (var (field, value) in firstStatics) field.SetValue(null, Copy(value));
        if (!keepSaves || SaveFolder == null)
        {
            SaveFolder = Path.Combine(Path.GetTempPath(), "lanerunner-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveFolder);
        }
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveFolder);
        Scenes.Register();
    }

    /// <summary>Starts at PreLoader as the example does and waits until gameScene has run a second.</summary>
    public static void Boot(bool keepSaves = false)
    {
        Fresh(keepSaves);
        Driver.LoadFirst(LevelNames.PreLoader.ToString());
        if (!Driver.RunUntil(() => Application.loadedLevelName == LevelNames.gameScene.ToString(), 20f))
            throw new Exception("gameScene not reached");
        Driver.RunSeconds(1f);
    }

    /// <summary>Boots and presses the start button.</summary>
    public static void StartRun(bool keepSaves = false)
    {
        Boot(keepSaves);
        Press("StartButton");
    }

    public static void Press(string buttonName)
    {
        GameObject b = Driver.Find(buttonName);
        if (b == null || !Driver.Press(b.GetComponent<Button>())) throw new Exception("cannot press " + buttonName);
        Driver.Step();
    }

    /// <summary>A tap in the middle of the screen held for the given seconds.</summary>
    public static void Tap(float held = 0.1f)
    {
        Vector2 middle = new Vector2(Screen.width / 2, Screen.height / 2);
        Driver.MouseDown(middle);
        Driver.RunSeconds(held);
        Driver.MouseUp(middle);
        Driver.Step();
    }
}
