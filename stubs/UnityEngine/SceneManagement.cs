// Stand-in for Unity, written for this project: scene loading by name or build index, with the build
// order read from ProjectSettings/scenes.txt.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene(-1, "");
        static string[] buildOrder;

        static string[] BuildOrder
        {
            get
            {
                return buildOrder ?? (buildOrder = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "scenes.txt"))
                    .Select(l => l.Trim()).Where(l => l.Length > 0).ToArray());
            }
        }

        public static int sceneCountInBuildSettings { get { return BuildOrder.Length; } }
        public static Scene GetActiveScene() { return active; }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= BuildOrder.Length)
                Debug.LogError("Scene with build index " + sceneBuildIndex + " is not in the build order");
            else
                Engine.pendingScene = new Scene(sceneBuildIndex, BuildOrder[sceneBuildIndex]);
        }

        public static void LoadScene(string sceneName)
        {
            // Only an exact name from scenes.txt matches; Unity's LoadScene also accepts a scene
            // path.
            int index = Array.IndexOf(BuildOrder, sceneName);
            if (index < 0)
                Debug.LogError("Scene '" + sceneName + "' is not in the build order");
            else
                LoadScene(index);
        }
    }
}
