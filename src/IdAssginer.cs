using System.Collections.Generic;

/// <summary>
/// Hands out ids counting up from 1, one counter per kind.
/// </summary>
public static class IdAssginer
{
    public enum IdType
    {
        WWW,
    }

    static Dictionary<IdType, long> mLast = new Dictionary<IdType, long>();

    public static long getId(IdType type)
    {
        lock (mLast)
        {
            long id;
            mLast.TryGetValue(type, out id);
            mLast[type] = ++id;
            return id;
        }
    }
}
