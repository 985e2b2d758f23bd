// Stand-in for the Unity engine (not Unity's code): the build's scene list; the host builds each scene it loads.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active;
        public static string[] scenesInBuild = new string[0];
        public static event Action<Scene> sceneLoaded;

        public static int sceneCountInBuildSettings => scenesInBuild.Length;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            // An unknown name gives index -1 and throws IndexOutOfRangeException in this stub,
            // whereas Unity logs an error instead.
            LoadScene(Array.IndexOf(scenesInBuild, sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var obj in GameObject.live.ToList()) Object.Destroy(obj);
            active = new Scene { name = scenesInBuild[sceneBuildIndex], buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active);
        }
    }
}
