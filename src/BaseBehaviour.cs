using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour base of the game's own components: the engine messages are virtual so subclasses
/// override them; getComponent(index), setText and setImage work on the UIInterface of the same
/// object, as in the windows. GameObjectExt is the shared object that managers are added to.
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
    static GameObject mGameObjectExt;

    public static GameObject GameObjectExt
    {
        get
        {
            if (mGameObjectExt == null)
                mGameObjectExt = new GameObject("GameObjectExt");
            return mGameObjectExt;
        }
    }

    /// <summary>Puts a new T on a new object named after T that survives scene loads.</summary>
    public static T AddSingleComponent<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        DontDestroyOnLoad(go);
        return go.AddComponent<T>();
    }

    public T getComponent<T>()
    {
        return GetComponent<T>();
    }

    public T getComponent<T>(int index)
    {
        return GetComponent<UIInterface>().getComponent<T>(index);
    }

    public void setText(Text text, string content)
    {
        UIInterface.setText(text, content);
    }

    public void setImage(Image image, string spriteName)
    {
        UIInterface.setImage(image, spriteName);
    }

    public virtual void Awake() { }

    public virtual void Start() { }

    public virtual void Update() { }

    protected virtual void OnDestroy() { }

    public virtual void OnApplicationQuit() { }

    public virtual void OnApplicationPause(bool paused) { }

    public virtual void OnDrawGizmos() { }
}
