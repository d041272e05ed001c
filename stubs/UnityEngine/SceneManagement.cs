// A stand-in for the Unity engine, written from the calls in src/: loading the scenes of the host's
// build list. Not Unity's code.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.pending = Host.buildList.FindIndex(scene => scene.name == sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.pending = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return Host.active;
        }
    }
}
