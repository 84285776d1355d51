// Stand-in for Unity's scene loading (UnityEngine.SceneManagement), which can't be had here. There
// are no scene files: the example puts a builder for each scene name into scenes, and the engine
// stand-in runs it at the end of the frame in which LoadScene was called.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
    }
}
