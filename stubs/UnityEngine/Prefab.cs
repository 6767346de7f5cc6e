// Stand-in for Unity's prefab assets: reads the JSON prefab format of src/Resources (see ../shared/DESIGN.md) into
// an inactive template hierarchy, and clones hierarchies for Object.Instantiate, remapping references inside the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
#pragma warning disable SYSLIB0050

namespace UnityEngine
{
    internal static class Prefab
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // ---------- Instantiate ----------
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject;
            if ((object)src == null && original is Component) src = ((Component)original).gameObject;
            // A plain asset is copied shallowly, so its reference fields, such as a Material's
            // property tables, stay shared between original and copy; Unity's Instantiate gives
            // the copy its own data.
            if ((object)src == null) return original.CloneAsset();

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneTree(src, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            clone.name = src.name + "(Clone)";

            Transform t = clone.transform;
            if ((object)src.transform.m_parent != null) { t.localPosition = src.transform.position; t.localRotation = src.transform.rotation; }
            if ((object)parent != null) t.SetParent(parent, worldSpace);
            if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            if ((object)parent == null || parent.gameObject.m_inScene) EngineLoop.EnterScene(clone);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name, false, src.transform is RectTransform);
            go.m_activeSelf = src.m_activeSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.CopyLocal(src.transform);
            pairs.Add(new KeyValuePair<Component, Component>(src.transform, go.transform));
            foreach (Component c in src.m_components)
            {
                if (c.m_destroyed || c is Transform) continue;
                Component n = EngineLoop.CreateComponent(c.GetType(), go);
                go.m_components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform ch in src.transform.m_children)
            {
                if (ch.m_destroyed) continue;
                Transform nt = CloneTree(ch.gameObject, map, pairs).transform;
                nt.m_parent = go.transform;
                go.transform.m_children.Add(nt);
            }
            return go;
        }

        // Copies what Unity would serialize: fields not marked [NonSerialized] nor readonly, of plain, Unity-object,
        // array/List or [Serializable] (non-system) class type; references into the cloned hierarchy are remapped.
        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth = 0)
        {
            for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Members))
                {
                    // Private fields are copied too unless marked [NonSerialized]; Unity copies
                    // only public fields and those marked [SerializeField], leaving other private
                    // fields at the values the new component starts with.
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || f.IsLiteral || !Copyable(f.FieldType)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
                }
        }

        static bool Copyable(Type t)
        {
            // Any struct counts, with or without [Serializable]; Unity copies a custom struct only
            // when it is marked [Serializable].
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Copyable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
            return t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
                && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (v is Object) { object m; return map.TryGetValue(v, out m) ? m : v; }
            if (t.IsValueType || v is string) return v;
            if (t.IsArray)
            {
                Array a = (Array)v, r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                return r;
            }
            if (v is IList)
            {
                IList r = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) r.Add(CopyValue(e, map, depth));
                return r;
            }
            if (depth >= 10) return null;
            object n = New(t);
            CopyFields(v, n, map, depth + 1);
            return n;
        }

        static object New(Type t)
        {
            if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(t, true);
            return RuntimeHelpers.GetUninitializedObject(t);
        }

        // ---------- loading ----------
        class Pending { public object target; public JsonElement fields; }

        // Reads a .prefab file into an inactive template (not part of the scene; no Awake).
        internal static GameObject Load(string file)
        {
            JsonDocumentOptions o = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), o))
            {
                List<Pending> pending = new List<Pending>();
                GameObject root = Build(doc.RootElement, pending, file);
                foreach (Pending p in pending)
                    foreach (JsonProperty f in p.fields.EnumerateObject())
                    {
                        try { SetMember(p.target, f.Name, f.Value, root); }
                        catch (Exception e) { Debug.LogError("Prefab " + file + ": " + p.target.GetType().Name + "." + f.Name + ": " + e.Message); }
                    }
                return root;
            }
        }

        static GameObject Build(JsonElement e, List<Pending> pending, string file)
        {
            JsonElement v, comps = default(JsonElement);
            string name = e.TryGetProperty("name", out v) ? v.GetString() : Path.GetFileNameWithoutExtension(file);
            bool hasComps = e.TryGetProperty("components", out comps);
            bool rect = false;
            if (hasComps)
                foreach (JsonElement c in comps.EnumerateArray())
                    if (c.TryGetProperty("type", out v) && (v.GetString() == "RectTransform" || v.GetString() == "UnityEngine.RectTransform")) rect = true;
            GameObject go = new GameObject(name, false, rect);
            if (e.TryGetProperty("active", out v)) go.m_activeSelf = v.GetBoolean();
            if (hasComps)
                foreach (JsonElement c in comps.EnumerateArray())
                {
                    string typeName = c.GetProperty("type").GetString();
                    Type type = FindType(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogError("Prefab " + file + ": no component type '" + typeName + "' (object '" + name + "')");
                        continue;
                    }
                    Component comp;
                    if (typeof(Transform).IsAssignableFrom(type)) comp = go.transform;
                    else { comp = EngineLoop.CreateComponent(type, go); go.m_components.Add(comp); }
                    JsonElement fields;
                    if (c.TryGetProperty("fields", out fields)) pending.Add(new Pending { target = comp, fields = fields });
                }
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement ch in v.EnumerateArray())
                {
                    Transform t = Build(ch, pending, file).transform;
                    t.m_parent = go.transform;
                    go.transform.m_children.Add(t);
                }
            return go;
        }

        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        internal static Type FindType(string name)
        {
            Type r;
            if (s_types.TryGetValue(name, out r)) return r;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types; }
                foreach (Type t in types)
                    if (t != null && (t.FullName == name || t.Name == name) && (r == null || typeof(Component).IsAssignableFrom(t))) r = t;
                if (r != null && typeof(Component).IsAssignableFrom(r)) break;
            }
            if (r != null) s_types[name] = r;
            return r;
        }

        static void SetMember(object target, string name, JsonElement value, GameObject root)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members);
                if (f != null && !f.IsLiteral) { f.SetValue(target, Convert(value, f.FieldType, root)); return; }
                PropertyInfo p = t.GetProperty(name, Members);
                if (p != null && p.GetIndexParameters().Length == 0)
                {
                    if (p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType, root)); return; }
                    f = t.GetField("<" + name + ">k__BackingField", Members);
                    if (f != null) { f.SetValue(target, Convert(value, f.FieldType, root)); return; }
                }
            }
            throw new MissingMemberException("no such field or property");
        }

        static object Convert(JsonElement v, Type t, GameObject root)
        {
            Type under = Nullable.GetUnderlyingType(t);
            if (under != null) t = under;
            switch (v.ValueKind)
            {
                case JsonValueKind.Null:
                case JsonValueKind.Undefined:
                    return t.IsValueType ? Activator.CreateInstance(t) : null;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return v.GetBoolean();
                case JsonValueKind.Number:
                    if (t.IsEnum) return Enum.ToObject(t, v.GetInt64());
                    if (t == typeof(object)) return v.GetDouble();
                    return System.Convert.ChangeType(v.GetDecimal(), t, CultureInfo.InvariantCulture);
                case JsonValueKind.String:
                    string s = v.GetString();
                    if (s.StartsWith("@") && (t == typeof(object) || typeof(Object).IsAssignableFrom(t))) return Resolve(s, t, root);
                    if (t == typeof(string) || t == typeof(object)) return s;
                    if (t.IsEnum) return Enum.Parse(t, s, true);
                    if (typeof(Object).IsAssignableFrom(t)) return Resources.Asset(s, t);
                    return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
                case JsonValueKind.Array:
                    Type elem = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
                    List<object> items = new List<object>();
                    foreach (JsonElement e in v.EnumerateArray()) items.Add(Convert(e, elem, root));
                    if (t.IsArray)
                    {
                        Array a = Array.CreateInstance(elem, items.Count);
                        for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                        return a;
                    }
                    IList l = (IList)Activator.CreateInstance(t);
                    foreach (object o in items) l.Add(o);
                    return l;
                default:
                    object r;
                    if (t == typeof(Color)) r = new Color(0f, 0f, 0f, 1f);
                    else if (t == typeof(Color32)) r = new Color32(0, 0, 0, 255);
                    else if (t == typeof(Quaternion) && !v.TryGetProperty("w", out _))
                        return Quaternion.Euler((float)Num(v, "x"), (float)Num(v, "y"), (float)Num(v, "z"));
                    else r = New(t);
                    foreach (JsonProperty p in v.EnumerateObject()) SetMember(r, p.Name, p.Value, root);
                    return r;
            }
        }
        static double Num(JsonElement v, string key) { JsonElement e; return v.TryGetProperty(key, out e) ? e.GetDouble() : 0.0; }

        // "@path" = the GameObject at path under the prefab root ("@" or "@." = the root); "@path:Type" = its component.
        static object Resolve(string reference, Type t, GameObject root)
        {
            string path = reference.Substring(1), typeName = null;
            int colon = path.LastIndexOf(':');
            if (colon >= 0) { typeName = path.Substring(colon + 1); path = path.Substring(0, colon); }
            Transform tr = root.transform;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0 || part == ".") continue;
                tr = tr.Find(part);
                if ((object)tr == null) throw new ArgumentException("no object at '" + reference + "'");
            }
            GameObject go = tr.gameObject;
            if (typeName == null)
            {
                if (t.IsAssignableFrom(typeof(GameObject))) return go;
                Component c = go.GetComponent(t);
                if ((object)c == null) throw new ArgumentException("no " + t.Name + " on '" + reference + "'");
                return c;
            }
            foreach (Component c in go.m_components)
                for (Type ct = c.GetType(); ct != null; ct = ct.BaseType)
                    if (ct.Name == typeName || ct.FullName == typeName) return c;
            throw new ArgumentException("no component '" + typeName + "' on '" + reference + "'");
        }
    }
}
