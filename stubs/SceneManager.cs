// A stand-in for the Unity engine's scenes: the host registers how to build each one.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<string, Action> scenes = new();
    public static string activeScene;
    internal static string next;

    // Takes effect at the end of the frame.
    public static void LoadScene(string sceneName) => next = sceneName;
}
