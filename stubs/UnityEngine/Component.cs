// Stand-ins for UnityEngine.Component, Behaviour and MonoBehaviour: what a script attached to a GameObject reaches,
// its enabled flag and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;
        [NonSerialized] internal bool m_awoken;

        public Component() { m_gameObject = EngineLoop.s_pendingOwner; }

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return (object)m_gameObject == null ? null : m_gameObject.transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
        /// <summary>
        /// Only a getter here; Unity's Component.tag can also be set, which sets the tag of the
        /// GameObject.
        /// </summary>
        public string tag { get { return m_gameObject.tag; } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_awoken && !m_destroyed && m_gameObject.activeInHierarchy) EngineLoop.EnabledChanged(this, value);
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && !m_destroyed && m_gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }
        public void StopCoroutine(Coroutine routine) { EngineLoop.StopCoroutines(this, routine, null); }
        public void StopAllCoroutines() { EngineLoop.StopCoroutines(this, null, null); }
    }
}
