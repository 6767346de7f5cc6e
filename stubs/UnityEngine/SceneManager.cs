// Stand-in for UnityEngine.SceneManagement.SceneManager: loading a scene by name destroys the root objects not kept by
// DontDestroyOnLoad and instantiates Resources/Scenes/<name>.prefab when that file exists.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in EngineLoop.Roots())
                if (!go.m_dontDestroy) EngineLoop.DestroyNow(go);
            GameObject prefab = Resources.LoadPrefab("Scenes/" + sceneName);
            if (prefab)
            {
                GameObject root = (GameObject)Object.Instantiate(prefab);
                root.name = prefab.name;
            }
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
