// Stand-in for Unity's scene loading (UnityEngine.SceneManagement); no part of the game.
// The scenes are not here: at the next frame the host builds the named scene's objects.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;

        public GameObject[] GetRootGameObjects()
        {
            return EngineLoop.scene.ToArray();
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineLoop.sceneName };
        }

        public static void LoadScene(string sceneName)
        {
            EngineLoop.loading = sceneName;
        }
    }
}
