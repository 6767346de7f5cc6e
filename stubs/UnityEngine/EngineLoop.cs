// Stand-in for the Unity player's main loop: keeps the scene's objects, calls the Unity messages
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy) found by reflection,
// runs coroutines and carries out delayed destruction. The Player and tests call Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static GameObject s_pendingOwner;
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Component> s_live = new List<Component>();
        static readonly List<Behaviour> s_toStart = new List<Behaviour>();
        static readonly HashSet<Component> s_started = new HashSet<Component>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static readonly List<Action> s_nextFrame = new List<Action>();
        static bool s_quitSent;
        static bool s_initialized;   // the first frame has run: the player has initialized

        // True once Application.Quit() has been called: the player should stop running frames.
        public static bool QuitRequested { get; internal set; }

        // Runs one frame: time step, Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame, destruction.
        public static void Frame()
        {
            Time.Advance();
            Action[] early = s_nextFrame.ToArray();
            s_nextFrame.Clear();
            foreach (Action a in early) a();
            // As the player initializes, the scripts awoken so far hear OnApplicationPause(false) before their Start.
            if (!s_initialized) { s_initialized = true; Pause(false); }
            RunStarts();
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                Time.BeginFixed();
                Send("FixedUpdate");
                Time.EndFixed();
                ResumeCoroutines(Coroutine.Wait.FixedUpdate);
                RunStarts();
            }
            Send("Update");
            ResumeCoroutines(Coroutine.Wait.Frame);
            RunStarts();
            Send("LateUpdate");
            ResumeCoroutines(Coroutine.Wait.EndOfFrame);
            RunDestroyQueue();
        }

        // Clears the scene (destroying every object), timers and the quit flag; for tests.
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray())
                if (!go.m_destroyed && (object)go.transform.m_parent == null) DestroyNow(go);
            s_objects.Clear(); s_live.Clear(); s_toStart.Clear(); s_started.Clear();
            s_coroutines.Clear(); s_destroyQueue.Clear(); s_nextFrame.Clear();
            QuitRequested = false; s_quitSent = false; s_initialized = false;
            Time.Reset();
            Input.Reset();
        }

        // Sends OnApplicationPause(paused) and OnApplicationFocus(!paused) to every live script, as the player does.
        public static void Pause(bool paused)
        {
            Send("OnApplicationPause", paused);
            Send("OnApplicationFocus", !paused);
        }

        internal static void RequestQuit()
        {
            QuitRequested = true;
            if (s_quitSent) return;
            s_quitSent = true;
            Send("OnApplicationQuit");
        }

        internal static void AtNextFrame(Action a) { s_nextFrame.Add(a); }

        // ---- scene bookkeeping ----
        internal static void Register(GameObject go) { s_objects.Add(go); }
        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in s_objects.ToArray()) if (!go.m_destroyed) yield return go;
        }
        internal static List<Object> FindObjects(Type type, bool firstOnly)
        {
            List<Object> r = new List<Object>();
            foreach (GameObject go in s_objects.ToArray())
            {
                if (go.m_destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) r.Add(go);
                else foreach (Component c in go.m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) r.Add(c);
                if (firstOnly && r.Count > 0) break;
            }
            return r;
        }
        // The scene's root objects; the Player prints the open windows from them.
        public static List<GameObject> Roots()
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject go in s_objects) if (!go.m_destroyed && (object)go.transform.m_parent == null) r.Add(go);
            return r;
        }

        internal static Component CreateComponent(Type type, GameObject owner)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract) throw new ArgumentException("Not a component type: " + type);
            GameObject prev = s_pendingOwner;
            s_pendingOwner = owner;
            try
            {
                Component c = (Component)Activator.CreateInstance(type, true);
                c.m_gameObject = owner;
                return c;
            }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { s_pendingOwner = prev; }
        }

        internal static void ReplaceTransform(GameObject go)
        {
            Transform old = go.transform;
            RectTransform rt = (RectTransform)CreateComponent(typeof(RectTransform), go);
            rt.CopyLocal(old);
            rt.m_parent = old.m_parent;
            if ((object)old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = rt;
            foreach (Transform c in old.m_children) { c.m_parent = rt; rt.m_children.Add(c); }
            go.m_components[go.m_components.IndexOf(old)] = rt;
            go.SetTransform(rt);
            old.m_destroyed = true;
        }

        // ---- activation ----
        internal static void Activate(Component c)
        {
            if (c.m_destroyed) return;
            if (!c.m_awoken)
            {
                c.m_awoken = true;
                s_live.Add(c);
                Call(c, "Awake");
                if (c.m_destroyed || !c.m_gameObject.activeInHierarchy) return;
            }
            Behaviour b = c as Behaviour;
            if ((object)b != null && b.enabled) EnabledChanged(b, true);
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (enabled)
            {
                Call(b, "OnEnable");
                if (!s_started.Contains(b) && !s_toStart.Contains(b)) s_toStart.Add(b);
            }
            else Call(b, "OnDisable");
        }

        internal static void ActivationChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            if (now) ActivateTree(go);
            else DeactivateTree(go, true);
        }
        internal static void ParentChanged(GameObject go, bool was) { ActivationChanged(go, was); }

        static void ActivateTree(GameObject go)
        {
            if (go.m_destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                Activate(c);
            }
            foreach (Transform ch in go.transform.m_children.ToArray()) if (ch.gameObject.m_activeSelf) ActivateTree(ch.gameObject);
        }
        static void DeactivateTree(GameObject go, bool root)
        {
            if (!root && !go.m_activeSelf) return;
            foreach (Component c in go.m_components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if ((object)b != null && b.m_awoken && !b.m_destroyed && b.enabled) Call(b, "OnDisable");
                StopCoroutinesOf(c);
            }
            foreach (Transform ch in go.transform.m_children.ToArray()) DeactivateTree(ch.gameObject, false);
        }

        // Puts a freshly built (not yet in the scene) hierarchy into the scene and wakes its active objects.
        internal static void EnterScene(GameObject root)
        {
            MarkInScene(root);
            ActivateTree(root);
        }
        static void MarkInScene(GameObject go)
        {
            if (!go.m_inScene) { go.m_inScene = true; Register(go); }
            foreach (Transform ch in go.transform.m_children) MarkInScene(ch.gameObject);
        }

        // ---- destruction ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }
        static void RunDestroyQueue()
        {
            for (int i = 0; i < s_destroyQueue.Count; i++)
            {
                var e = s_destroyQueue[i];
                if (e.Value > Time.time + 1e-5f) continue;
                s_destroyQueue.RemoveAt(i--);
                if (!e.Key.m_destroyed) DestroyNow(e.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                if (go.activeInHierarchy) DeactivateTree(go, true);
                DestroyTree(go);
                Transform t = go.transform;
                if ((object)t.m_parent != null) { t.m_parent.m_children.Remove(t); t.m_parent = null; }
                return;
            }
            Component c = obj as Component;
            if ((object)c != null)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                Behaviour b = c as Behaviour;
                if ((object)b != null && b.m_awoken && b.enabled && c.m_gameObject.activeInHierarchy) Call(b, "OnDisable");
                StopCoroutinesOf(c);
                if (c.m_awoken) Call(c, "OnDestroy");
                c.m_destroyed = true;
                c.m_gameObject.m_components.Remove(c);
                Forget(c);
                return;
            }
            obj.m_destroyed = true;
        }
        static void DestroyTree(GameObject go)
        {
            foreach (Transform ch in go.transform.m_children.ToArray()) DestroyTree(ch.gameObject);
            foreach (Component c in go.m_components.ToArray())
            {
                StopCoroutinesOf(c);
                if (c.m_awoken && !c.m_destroyed) Call(c, "OnDestroy");
                c.m_destroyed = true;
                Forget(c);
            }
            go.m_destroyed = true;
            s_objects.Remove(go);
        }
        static void Forget(Component c)
        {
            s_live.Remove(c);
            s_started.Remove(c);
            Behaviour b = c as Behaviour;
            if ((object)b != null) s_toStart.Remove(b);
        }

        // ---- messages ----
        // The instance method called name (any visibility, base classes included) taking no argument, or one when
        // the message carries one (OnApplicationPause/Focus).
        internal static MethodInfo FindMethod(Type type, string name, bool oneArg = false)
        {
            Dictionary<string, MethodInfo> d;
            if (!s_methods.TryGetValue(type, out d)) s_methods[type] = d = new Dictionary<string, MethodInfo>();
            string key = oneArg ? name + "/1" : name;
            MethodInfo m;
            if (d.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = mi.GetParameters().Length;
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && (n == 0 || (oneArg && n == 1))) { m = mi; break; }
                }
            d[key] = m;
            return m;
        }

        static void Call(Component c, string message, object arg = null)
        {
            MethodInfo m = FindMethod(c.GetType(), message, arg != null);
            if (m == null) return;
            try
            {
                object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
                IEnumerator e = r as IEnumerator;
                MonoBehaviour mb = c as MonoBehaviour;
                // Any message method that returns an IEnumerator is run as a coroutine here, Awake
                // included, while Unity does not run Awake as a coroutine.
                if (e != null && (object)mb != null) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        static void Send(string message, object arg = null)
        {
            foreach (Component c in s_live.ToArray())
            {
                if (c.m_destroyed || !c.m_gameObject.activeInHierarchy) continue;
                Behaviour b = c as Behaviour;
                if ((object)b != null && !b.enabled) continue;
                if ((message == "Update" || message == "LateUpdate" || message == "FixedUpdate") && !s_started.Contains(c)) continue;
                Call(c, message, arg);
            }
        }

        static void RunStarts()
        {
            while (s_toStart.Count > 0)
            {
                Behaviour[] batch = s_toStart.ToArray();
                s_toStart.Clear();
                foreach (Behaviour b in batch)
                {
                    if (b.m_destroyed || s_started.Contains(b)) continue;
                    if (!b.isActiveAndEnabled) { s_toStart.Add(b); continue; }
                    s_started.Add(b);
                    Call(b, "Start");
                }
                bool progress = false;
                foreach (Behaviour b in s_toStart) if (b.isActiveAndEnabled) progress = true;
                if (!progress) break;
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.m_destroyed || !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine);
            s_coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Coroutine co, IEnumerator routine)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if ((object)c.owner != owner) continue;
                if (co != null && c != co) continue;
                if (routine != null && c.routine != routine) continue;
                Finish(c, false);
            }
        }
        static void StopCoroutinesOf(Component c)
        {
            foreach (Coroutine co in s_coroutines.ToArray()) if ((object)co.owner == c) Finish(co, false);
        }

        static void Finish(Coroutine co, bool resumeWaiters)
        {
            if (co.done) return;
            co.done = true;
            s_coroutines.Remove(co);
            if (!resumeWaiters && co.waitingOn != null && co.waitingOn.nested) Finish(co.waitingOn, false);
            foreach (Coroutine w in s_coroutines.ToArray())
                if (w.waitingOn == co && !w.done)
                {
                    w.waitingOn = null;
                    if (resumeWaiters) Step(w); else Finish(w, false);
                }
        }

        static void Step(Coroutine co)
        {
            if (co.done) return;
            object cur;
            try
            {
                if (!co.routine.MoveNext()) { Finish(co, true); return; }
                cur = co.routine.Current;
            }
            catch (Exception e) { Finish(co, false); Debug.LogException(e); return; }
            co.waitingOn = null; co.custom = null; co.async = null;
            co.frame = Time.frameCount;
            if (cur is WaitForSeconds) { co.wait = Coroutine.Wait.Time; co.until = Time.time + ((WaitForSeconds)cur).m_Seconds; }
            else if (cur is WaitForEndOfFrame) co.wait = Coroutine.Wait.EndOfFrame;
            else if (cur is WaitForFixedUpdate) co.wait = Coroutine.Wait.FixedUpdate;
            else if (cur is Coroutine)
            {
                Coroutine child = (Coroutine)cur;
                if (child.done) { co.wait = Coroutine.Wait.Frame; co.frame = -1; }
                else { co.wait = Coroutine.Wait.Child; co.waitingOn = child; }
            }
            else if (cur is CustomYieldInstruction) { co.wait = Coroutine.Wait.Custom; co.custom = (CustomYieldInstruction)cur; }
            else if (cur is AsyncOperation) { co.wait = Coroutine.Wait.Async; co.async = (AsyncOperation)cur; }
            else if (cur is IEnumerator)
            {
                Coroutine child = StartCoroutine(co.owner, (IEnumerator)cur);
                if (child != null) child.nested = true;
                if (child == null || child.done) { co.wait = Coroutine.Wait.Frame; co.frame = -1; }
                else { co.wait = Coroutine.Wait.Child; co.waitingOn = child; }
            }
            else co.wait = Coroutine.Wait.Frame;
        }

        static void ResumeCoroutines(Coroutine.Wait phase)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.m_destroyed) { Finish(co, false); continue; }
                bool go = false;
                switch (co.wait)
                {
                    case Coroutine.Wait.Frame: go = phase == Coroutine.Wait.Frame && co.frame < Time.frameCount; break;
                    case Coroutine.Wait.Time: go = phase == Coroutine.Wait.Frame && Time.time + 1e-5f >= co.until; break;
                    case Coroutine.Wait.EndOfFrame: go = phase == Coroutine.Wait.EndOfFrame; break;
                    case Coroutine.Wait.FixedUpdate: go = phase == Coroutine.Wait.FixedUpdate; break;
                    case Coroutine.Wait.Custom:
                        if (phase == Coroutine.Wait.Frame && co.frame < Time.frameCount)
                        {
                            try { go = !co.custom.keepWaiting; }
                            catch (Exception e) { Finish(co, false); Debug.LogException(e); }
                        }
                        break;
                    case Coroutine.Wait.Async: go = phase == Coroutine.Wait.Frame && co.frame < Time.frameCount && co.async.isDone; break;
                }
                if (go) Step(co);
            }
        }
    }
}
