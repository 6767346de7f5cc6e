using UnityEngine;
/// <summary>
/// 单例模式模版类(会绑定到别的GameObject上).
/// </summary>
public class SingletonBehaviour<T> : BaseBehaviour where T : BaseBehaviour {
    static T mSingleton;
    public static T Singleton {
        get {
            if (mSingleton == null) {
                // Reuses an instance already in the scene before adding a new component.
                mSingleton = GameObject.FindObjectOfType(typeof(T)) as T;
                if (mSingleton == null) {
                    mSingleton = AddSingleComponent<T>();
                }
            }
            return mSingleton;
        }
    }

    /// <summary>
    /// A singleton placed in a scene (GameManager in the first one) is kept across scene loads, as
    /// the ones AddSingleComponent makes are.
    /// </summary>
    public override void Awake() {
        base.Awake();
        if (transform.parent == null) {
            DontDestroyOnLoad(gameObject);
        }
    }

}
