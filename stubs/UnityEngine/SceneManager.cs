// Stand-in for UnityEngine.SceneManagement.SceneManager: the game's scenes are not part of this build, so loading a
// scene by name destroys the root objects not kept by DontDestroyOnLoad and leaves an empty scene that, as a new
// Unity scene does, holds a "Main Camera".
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in EngineLoop.Roots())
                if (!go.m_dontDestroy) EngineLoop.DestroyNow(go);
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
        }

        // The load happens at the start of the next frame; the operation is done from then on.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            EngineLoop.AtNextFrame(() => { LoadScene(sceneName); op.SetDone(); });
            return op;
        }
    }
}
