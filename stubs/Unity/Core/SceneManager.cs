// Stand-in for Unity (the engine is not here): LoadScene takes effect at the end of the frame,
// through the host's scene builder.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            UnityStandIn.Engine.RequestScene(sceneName);
        }
    }
}
