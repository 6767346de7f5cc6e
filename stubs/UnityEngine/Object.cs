// Stand-in for UnityEngine.Object: identity, names, destruction (a destroyed object compares equal to null), Instantiate, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        [NonSerialized] internal bool m_destroyed;
        [NonSerialized] int m_id = ++s_nextId;
        [NonSerialized] string m_name;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public override int GetHashCode() { return m_id; }
        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return Same(this, (Object)other);
        }
        // A copy of a plain asset (not a GameObject or component) under a new identity.
        internal Object CloneAsset()
        {
            Object o = (Object)MemberwiseClone();
            o.m_id = ++s_nextId;
            o.m_name = m_name + "(Clone)";
            return o;
        }
        public override string ToString() { return IsAlive(this) ? name + " (" + GetType().FullName + ")" : "null"; }

        static bool IsAlive(Object o) { return (object)o != null && !o.m_destroyed; }
        static bool Same(Object a, Object b)
        {
            bool an = !IsAlive(a), bn = !IsAlive(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) { return Same(a, b); }
        public static bool operator !=(Object a, Object b) { return !Same(a, b); }
        public static implicit operator bool(Object o) { return IsAlive(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { if (IsAlive(obj)) EngineLoop.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null) { Component c = target as Component; if ((object)c != null) go = c.gameObject; }
            // Marks the root of a child's hierarchy, whereas Unity leaves a non-root object as it
            // is and logs a warning.
            if ((object)go != null) go.transform.root.gameObject.m_dontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original) { return Prefab.Instantiate(original, null, false, null, null); }

        public static Object FindObjectOfType(Type type)
        {
            List<Object> l = EngineLoop.FindObjects(type, true);
            return l.Count > 0 ? l[0] : null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }
}
