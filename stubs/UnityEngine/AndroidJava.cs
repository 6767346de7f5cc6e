// Stand-ins for UnityEngine.AndroidJavaClass / AndroidJavaObject: Java objects exist only on Android, so on this
// platform creating one fails, as a non-Android Unity player has no JVM to reach.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new PlatformNotSupportedException("AndroidJavaObject " + className + ": no Java VM on this platform");
        }
        public void Call(string methodName, params object[] args) { throw new PlatformNotSupportedException(); }
        public T Call<T>(string methodName, params object[] args) { throw new PlatformNotSupportedException(); }
        public T GetStatic<T>(string fieldName) { throw new PlatformNotSupportedException(); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
