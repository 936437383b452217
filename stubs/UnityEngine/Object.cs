// Stand-in for the Unity engine (a host program, not rebuilt): UnityEngine.Object, ScriptableObject
// and the engine's own object rules (a destroyed object compares equal to null, Instantiate copies
// serialized fields and remaps references inside the copied hierarchy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_NextID;
        internal int m_InstanceID = Interlocked.Increment(ref s_NextID);
        internal bool m_Destroyed;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return m_InstanceID; }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            Object o = other as Object;
            return o != null && this == o;
        }
        public override int GetHashCode() { return m_InstanceID; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            PlayerLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored in this stub, which has no notion of assets; Unity
        /// refuses to destroy an asset through DestroyImmediate unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!IsNull(obj)) obj.DestroyNow();
        }
        internal virtual void DestroyNow() { m_Destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.MoveToScene(SceneManager.dontDestroyOnLoadScene);
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject root in SceneManager.AllRootObjects())
            {
                foreach (GameObject go in root.SelfAndDescendants())
                {
                    if (!go.activeInHierarchy) continue;
                    if (type.IsInstanceOfType(go)) found.Add(go);
                    foreach (Component c in go.m_Components)
                        if (type.IsInstanceOfType(c)) found.Add(c);
                }
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation, parent);
        }
        public static Object Instantiate(Object original) { return Clone(original, null, true, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Clone(original, parent, instantiateInWorldSpace, null);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, position, rotation, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Clone(original, parent, true, t => { t.position = position; t.rotation = rotation; });
        }

        static Object Clone(Object original, Transform parent, bool worldPositionStays, Action<Transform> place)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject;
            if (sourceGo == null && original is Component) sourceGo = ((Component)original).gameObject;
            if (sourceGo == null)
            {
                // In this stub a non-hierarchy object is copied with MemberwiseClone, so every
                // field is copied, serialized or not, and arrays, lists and other reference fields
                // stay shared with the original. Unity copies only serialized fields and gives the
                // copy its own arrays and lists.
                Object copy = (Object)original.MemberwiseClone();
                copy.m_InstanceID = Interlocked.Increment(ref s_NextID);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = GameObject.CopyHierarchy(sourceGo, map);
            clone.name = sourceGo.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    Serializer.CopyFields(pair.Key, pair.Value, map);
            }
            Transform t = clone.transform;
            if (parent != null) t.SetParent(parent, worldPositionStays);
            if (place != null) place(t);
            clone.MoveToScene(parent != null ? parent.gameObject.sceneRef : SceneManager.activeSceneRef);
            clone.ActivateTree();
            return original is GameObject ? (Object)clone : (Object)map[original];
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            Serializer.FillDefaults(so);
            so.name = "";
            PlayerLoop.SendMessage(so, "Awake");
            PlayerLoop.SendMessage(so, "OnEnable");
            return so;
        }
    }

    /// <summary>
    /// What Unity's serializer guarantees: a serialized string, array, list or serializable class
    /// on an object the engine creates is never null; Instantiate copies serialized fields.
    /// </summary>
    internal static class Serializer
    {
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour)
                && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                // The engine's own components keep their state natively: all of it is copied.
                bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (f.IsPublic || engine || f.IsDefined(typeof(SerializeField), false)) yield return f;
                }
            }
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t != typeof(string) && !typeof(Object).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
                && t.GetConstructor(Type.EmptyTypes) != null;
        }

        internal static void FillDefaults(object o) { FillDefaults(o, 0); }

        static void FillDefaults(object o, int depth)
        {
            // Default filling stops once nesting passes depth 7 in this stub; Unity's serializer
            // goes down to a depth of 10.
            if (depth > 7) return;
            foreach (FieldInfo f in SerializedFields(o.GetType()))
            {
                Type ft = f.FieldType;
                object current = f.GetValue(o);
                if (current != null && IsSerializableClass(ft)) FillDefaults(current, depth + 1);
                if (current != null || ft.IsValueType) continue;
                if (ft == typeof(string)) f.SetValue(o, "");
                else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
                else if (IsSerializableClass(ft))
                {
                    object v = Activator.CreateInstance(ft);
                    FillDefaults(v, depth + 1);
                    f.SetValue(o, v);
                }
            }
        }

        internal static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, Copy(f.GetValue(from), map));
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            Type t = v.GetType();
            if (t.IsArray)
            {
                Array src = (Array)v;
                Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(Copy(src.GetValue(i), map), i);
                return dst;
            }
            if (v is IList && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList dst = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) dst.Add(Copy(e, map));
                return dst;
            }
            if (IsSerializableClass(t))
            {
                object dst = Activator.CreateInstance(t);
                CopyFields(v, dst, map);
                return dst;
            }
            // Any other reference value, such as a Dictionary, is handed to the copy as the same
            // instance in this stub. Unity does not serialize such types, so its copy keeps
            // whatever its own field initializer gave it.
            return v;
        }
    }
}
