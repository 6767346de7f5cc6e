/// <summary>
/// 单例模式模版类
/// </summary>
public class SingletonTemplate<T> where T : class, new()
{
    protected static T mSingleton;
    public static T Singleton
    {
        get
        {
            // Built with new T() on first access through Singleton or Inst.
            if (mSingleton == null)
            {
                mSingleton = new T();
            }
            return mSingleton;
        }
    }

    public static T Inst
    {
        get { return Singleton; }
    }

    /// <summary>
    /// 释放这个Singleton对象
    /// </summary>
    public virtual void Destroy()
    {
        // This clears the shared static field no matter which instance calls it. The next
        // Singleton access builds a fresh T, and IsNull is true until then.
        mSingleton = default(T);
    }

    /// <summary>
    /// 是否为空
    /// </summary>
    /// <returns>为空返回true</returns>
    public static bool IsNull()
    {
        return mSingleton == null;
    }
}
