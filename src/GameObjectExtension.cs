using UnityEngine;

/// <summary>
/// GameObject helpers of the game.
/// </summary>
public static class GameObjectExtension
{
    /// <summary>The object's T, added first when it has none.</summary>
    public static T getOrAddComponent<T>(this GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        if (c == null)
            c = go.AddComponent<T>();
        return c;
    }

    /// <summary>The first component of the object that implements the interface T, or null.</summary>
    public static T GetInterface<T>(this GameObject go) where T : class
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            T t = c as T;
            if (t != null) return t;
        }
        return null;
    }

    public static T getComponent<T>(this GameObject go)
    {
        return go.GetComponent<T>();
    }

    /// <summary>Gives the object back to MonoObjectPool.</summary>
    public static void recycle(this GameObject go)
    {
        MonoObjectPool.Singleton.recycle(go);
    }
}
