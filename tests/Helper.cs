using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine with no saved values, and builds its scene's objects.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // The game's static events outlive a scene; a fresh start of the program has none.
        foreach (var t in new[] { typeof(UserInterface), typeof(MessageBox) })
            foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        UserInterface.Handlers.Clear();
    }

    /// <summary>An object under parent; a Button gets its Image too.</summary>
    protected static T Add<T>(string name = "o", Object parent = null) where T : Component
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = Of(parent);
        if (typeof(T) == typeof(Button)) g.AddComponent<Image>();
        return g.AddComponent<T>();
    }

    protected static GameObject Obj(string name = "o", Object parent = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = Of(parent);
        return g;
    }

    /// <summary>Sets a script's fields before it wakes, as a loaded scene does.</summary>
    protected static T Scene<T>(Action<T> setup = null, string name = "o", Object parent = null) where T : Component
    {
        var g = new GameObject(name);
        g.SetActive(false);
        if (parent != null) g.transform.parent = Of(parent);
        var t = g.AddComponent<T>();
        if (setup != null) setup(t);
        g.SetActive(true);
        return t;
    }

    static Transform Of(Object o) { return o is GameObject ? ((GameObject)o).transform : ((Component)o).transform; }

    protected static Button[] Buttons(Object parent, int n)
    {
        return Enumerable.Range(0, n).Select(i => Add<Button>("b" + i, parent)).ToArray();
    }

    protected static void Frames(int n = 1, float dt = 0.02f)
    {
        for (int i = 0; i < n; i++) Engine.Frame(dt);
    }

    protected static void Click(Component c) { (c as Button ?? c.GetComponent<Button>()).onClick.Invoke(); }
}
