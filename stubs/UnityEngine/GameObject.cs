// Stand-in for UnityEngine.GameObject: name, active state, tag, layer and its list of components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_components = new List<Component>();
        [NonSerialized] internal bool m_activeSelf = true;
        [NonSerialized] internal bool m_inScene;
        [NonSerialized] internal bool m_dontDestroy;
        [NonSerialized] Transform m_transform;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene, bool rect = false)
        {
            this.name = name;
            m_inScene = inScene;
            if (inScene) EngineLoop.Register(this);
            m_transform = (Transform)EngineLoop.CreateComponent(rect ? typeof(RectTransform) : typeof(Transform), this);
            m_components.Add(m_transform);
        }

        public Transform transform { get { return m_transform; } }
        internal void SetTransform(Transform t) { m_transform = t; }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is stored as the tag here, whereas Unity rejects a tag that is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept as the layer here, while Unity only accepts layers 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!m_inScene || m_destroyed) return false;
                for (Transform t = m_transform; (object)t != null; t = t.m_parent)
                    if (!t.gameObject.m_activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            EngineLoop.ActivationChanged(this, was);
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) && !(m_transform is RectTransform))
            {
                EngineLoop.ReplaceTransform(this);
                return m_transform;
            }
            Component c = EngineLoop.CreateComponent(componentType, this);
            m_components.Add(c);
            if (activeInHierarchy) EngineLoop.Activate(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component[] GetComponents(Type type) { List<Component> l = new List<Component>(); Collect(type, false, true, l); return l.ToArray(); }
        public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> l = new List<Component>();
            Collect(type, true, includeInactive, l);
            return l.Count > 0 ? l[0] : null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> l = new List<Component>();
            Collect(type, true, includeInactive, l);
            return l.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return Cast<T>(GetComponentsInChildren(typeof(T), false)); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        /// <summary>
        /// The parent chain is searched without checking whether each object is active, whereas
        /// Unity's GetComponentInParent by default returns only components on active objects.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_transform; (object)t != null; t = t.m_parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if ((object)c != null) return c;
            }
            return null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        void Collect(Type type, bool children, bool includeInactive, List<Component> into)
        {
            if (!includeInactive && !(m_inScene ? activeInHierarchy : m_activeSelf)) return;
            foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) into.Add(c);
            if (!children) return;
            foreach (Transform ch in m_transform.m_children) ch.gameObject.Collect(type, true, includeInactive, into);
        }
        static T[] Cast<T>(Component[] a)
        {
            T[] r = new T[a.Length];
            for (int i = 0; i < a.Length; i++) r[i] = (T)(object)a[i];
            return r;
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (slash < 0) { if (go.name == path) return go; continue; }
                if ((object)go.transform.parent != null || go.name != path.Substring(0, slash)) continue;
                Transform t = go.transform.Find(path.Substring(slash + 1));
                if ((object)t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
