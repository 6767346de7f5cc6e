/*
 * Gives each subclass T one lazily created component. The component sits on a GameObject named
 * "tempManagerGameObject" and has Init called on it when it is made.
 */
using UnityEngine;

public class SingletonBehaviourTemp<T> : MonoBehaviour where T : SingletonBehaviourTemp<T>
{
    static public T Singleton
    {
        get
        {
            // Unity's bool conversion treats a destroyed component as false, so a destroyed
            // instance is recreated on next access.
            if (!mSingleton)
            {
                mSingleton = Create();
            }
            return mSingleton;
        }
    }

    protected virtual void Init()
    {
    }

    /// <summary>
    /// Static fields of a generic class exist once per closed type, so each T keeps its own go.
    /// </summary>
    static private GameObject go;
    static private T mSingleton;
    static private T Create()
    {
        if (!go)
        {
            go = new GameObject("tempManagerGameObject");
        }
        T mGo = go.getOrAddComponent<T>();
        mGo.Init();
        return mGo;
    }
}
