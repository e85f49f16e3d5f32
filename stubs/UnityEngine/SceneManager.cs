// Stand-in for the Unity engine, which is not here: loading scenes by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The build settings: each scene's name with the code that lays it out, registered by the host.
        /// </summary>
        public static Dictionary<string, Action> buildSettings = new Dictionary<string, Action>();
        public static string activeScene;
        public static List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Drops the objects of the scene before and lays out the named one; a name that is not in the
        /// build settings logs an error and loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!buildSettings.TryGetValue(sceneName, out Action layout))
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' is not in the build settings");
                return;
            }
            objects.Clear();
            activeScene = sceneName;
            layout();
        }
    }
}
