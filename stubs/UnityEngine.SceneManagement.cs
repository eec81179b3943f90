// A plain stand-in for the Unity engine's scene loading, not the engine: the start registers a builder
// for each scene name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
    static Scene active;

    public static Scene GetActiveScene()
    {
        return active;
    }

    // Empties the scene, makes the name the active scene's and runs its builder.
    public static void LoadScene(string sceneName)
    {
        Engine.Clear();
        active.name = sceneName;
        builders[sceneName]();
    }
}
