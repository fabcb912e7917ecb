// Stand-in for the Unity engine's scene loading, at the end of a frame (Engine.Frame).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<string, Action> builders = new();
    public static string loaded;
    static string pending;
    static AsyncOperation operation;

    public static AsyncOperation LoadSceneAsync(string sceneName)
    {
        pending = sceneName;
        return operation = new AsyncOperation();
    }

    // The load: every object not kept is destroyed, then the host's builder makes the scene.
    internal static void Finish()
    {
        if (pending == null) return;
        foreach (var o in GameObject.all) o.dead |= !o.kept;
        GameObject.all.RemoveAll(o => o.dead);
        builders[loaded = pending]();
        pending = null;
        operation.isDone = true;
    }
}
