// Stand-in for Unity's UI and scene modules.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string sceneName { get; private set; }
        // Set by the host: builds the objects of the scene named.
        public static System.Action<string> sceneBuilder;

        public static void LoadScene(string sceneName)
        {
            GameObject.live.RemoveAll(g => !g.kept);
            SceneManager.sceneName = sceneName;
            sceneBuilder(sceneName);
        }
    }
}
