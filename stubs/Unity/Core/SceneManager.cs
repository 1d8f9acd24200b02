// Stand-in for Unity (the engine is not here): LoadScene takes effect at the end of the frame,
// through the host's scene builder.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            UnityStandIn.Engine.RequestScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = UnityStandIn.Engine.CurrentScene };
        }
    }
}
