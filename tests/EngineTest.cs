using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run: an empty engine, its own persistent data folder, and the game's
/// lazy singletons (Configuration, MenuHandler) as a fresh process has them.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Engine.Reset();
        Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        OnePF.OpenIAB.testPaid = false;
        NewProcess();
    }

    public void Dispose()
    {
        Engine.Reset();
    }

    /// <summary>Forgets what only lives in memory, as a new run of the app does.</summary>
    protected static void NewProcess()
    {
        foreach (Type t in new[] { typeof(Configuration), typeof(MenuHandler) })
            t.GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    /// <summary>A new scene object with a component, its serialized fields set before Awake.</summary>
    protected static T Make<T>(string name, params (string field, object value)[] fields) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T c = go.AddComponent<T>();
        foreach ((string field, object value) in fields)
            Engine.SetField(c, field, value);
        go.SetActive(true);
        return c;
    }

    /// <summary>A new active object with a MyButton.Button, to hand to a menu's fields.</summary>
    protected static MyButton.Button Button(string name)
    {
        return new GameObject(name).AddComponent<MyButton.Button>();
    }

    /// <summary>A new active object with an NGUI label.</summary>
    protected static UILabel Label(string name)
    {
        return new GameObject(name).AddComponent<UILabel>();
    }

    /// <summary>Boots the game as the example host does, and leaves it in the boot level.</summary>
    protected static void Boot()
    {
        Engine.RegisterLevel("Main", BootScene.Build);
        Engine.LoadLevel("Main");
        Engine.Frame();
    }
}
