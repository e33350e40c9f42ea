// Stand-in for the Unity engine's UnityEngine.SceneManagement. The host registers the builder
// that makes each scene (EngineHost.SetSceneBuilder).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame every root object not kept by DontDestroyOnLoad goes, and the
        /// named scene is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            EngineHost.LoadScene(sceneName);
        }
    }
}
