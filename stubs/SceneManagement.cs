// Stand-in for UnityEngine.SceneManagement: scenes are the host's builders (Engine.AddScene).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>At the start of the next frame the scene's objects are destroyed and the scene
        /// is built again.</summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Engine.pendingScene = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
