// Test helper: resets the stand-in engine before each test and makes scene objects in one line.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected Scene() => Engine.Reset();

    /// <summary>A new object holding T, under parent if one is given.</summary>
    protected static T Make<T>(string name = "o", Component parent = null) where T : Component, new()
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    /// <summary>A bare object, inactive if asked, under parent if one is given.</summary>
    protected static GameObject Go(bool active = true, Component parent = null)
    {
        var go = new GameObject();
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    protected static AudioClip Clip(string name, float seconds = 1) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    protected static T Add<T>(Component on) where T : Component, new() => on.gameObject.AddComponent<T>();

    protected static void Run(int frames, float deltaTime = 0.02f) => Engine.Frames(frames, deltaTime);

    /// <summary>One frame with a single touch.</summary>
    protected static void Touch(TouchPhase phase, float x, float y) => Touches(new Touch(phase, x, y));

    /// <summary>One frame with these touches down.</summary>
    protected static void Touches(params Touch[] touches)
    {
        Input.touches = touches;
        Engine.Frame();
    }
}
