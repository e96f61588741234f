// Stand-in for the Unity engine (namespace UnityEngine): objects, the hierarchy and components.
// Plain, no rendering: what the game's scripts call, kept as data, with Unity's messages sent by
// reflection from the frame loop (EngineLoop.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string m_strName = "";
        internal bool m_bDestroyed;

        public virtual string name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        // Unity compares destroyed objects equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.m_bDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.m_bDestroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object o)
        {
            return ReferenceEquals(this, o) || (o == null && m_bDestroyed);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject)
                return ((GameObject)original).Clone(null, true);
            if (original is Component)
            {
                Component c = (Component)original;
                GameObject copy = c.gameObject.Clone(null, true);
                return copy.m_listComponents[c.gameObject.m_listComponents.IndexOf(c)];
            }
            if (ReferenceEquals(original, null))
                throw new ArgumentException("The Object you want to instantiate is null.");
            Object o = (Object)original.MemberwiseClone();
            o.name = original.name + "(Clone)";
            return o;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original);
            GameObject go = o is GameObject ? (GameObject)o : (o is Component ? ((Component)o).gameObject : null);
            if (go != null)
                go.transform.position = position;
            return o;
        }

        /// <summary>Destroys at the end of the frame, as Unity does.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                EngineLoop.QueueDestroy(obj);
        }

        public static void Destroy(Object obj, float t)
        {
            // The delay t is ignored, so the object goes at the end of this frame; Unity waits t
            // seconds first.
            Destroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj != null)
                obj.DestroyNow();
        }

        internal virtual void DestroyNow()
        {
            m_bDestroyed = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject root in GameObject.s_listRoots.ToArray())
            {
                // Passing true also returns components on inactive objects, while Unity's
                // FindObjectOfType returns only active ones.
                foreach (Component c in root.GetComponentsInChildren(type, true))
                    return c;
            }
            return null;
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_listRoots = new List<GameObject>();

        internal readonly List<Component> m_listComponents = new List<Component>();
        private bool m_bActiveSelf = true;
        // false for a template loaded by Resources.Load: it takes part in no frame.
        internal bool m_bInScene;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components)
                AddComponent(t);
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_bInScene = inScene;
            Transform t = new Transform();
            t.m_cGameObject = this;
            m_listComponents.Add(t);
            if (inScene)
                s_listRoots.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)m_listComponents[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_bActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.m_bActiveSelf)
                        return false;
                }
                return true;
            }
        }

        // Unity 4: reads whether the object is active in the scene; sets its own state.
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        /// <summary>
        /// Starts as null and accepts any string, unlike Unity, where a new object is "Untagged"
        /// and setting an undefined tag throws.
        /// </summary>
        public string tag { get; set; }

        public int layer { get; set; }

        public void SetActive(bool value)
        {
            if (m_bActiveSelf == value)
                return;
            m_bActiveSelf = value;
            EngineLoop.Refresh(this);
        }

        public void SetActiveRecursively(bool state)
        {
            SetActiveTree(state);
            EngineLoop.Refresh(this);
        }

        private void SetActiveTree(bool state)
        {
            m_bActiveSelf = state;
            foreach (Transform child in transform.m_listChildren)
                child.gameObject.SetActiveTree(state);
        }

        // Whether a behaviour of this object takes part in frames now.
        internal bool IsLive(Behaviour b)
        {
            return m_bInScene && !m_bDestroyed && !b.m_bDestroyed && b.enabled && activeInHierarchy;
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className)
        {
            Type t = FindType(className);
            if (t == null)
            {
                Debug.LogError("AddComponent: no class named " + className);
                return null;
            }
            return AddComponent(t);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_cGameObject = this;
            m_listComponents.Add(c);
            if (c is MonoBehaviour)
                EngineLoop.Refresh(this);
            return c;
        }

        private static readonly Dictionary<string, Type> s_dicTypes = new Dictionary<string, Type>();

        internal static Type FindType(string className)
        {
            Type found;
            if (s_dicTypes.TryGetValue(className, out found))
                return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(className, false) ?? asm.GetType("UnityEngine." + className, false);
                if (t != null && typeof(Component).IsAssignableFrom(t))
                {
                    found = t;
                    break;
                }
            }
            if (found != null)
                s_dicTypes[className] = found;
            return found;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_listComponents)
            {
                if (type.IsInstanceOfType(c) && !c.m_bDestroyed)
                    return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            Type t = FindType(type);
            return t == null ? null : GetComponent(t);
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_listComponents)
            {
                if (c is T && !c.m_bDestroyed)
                    list.Add((T)(object)c);
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            Component[] all = GetComponentsInChildren(typeof(T), false);
            return all.Length > 0 ? (T)(object)all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(typeof(T), includeInactive);
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++)
                result[i] = (T)(object)all[i];
            return result;
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Collect(type, includeInactive, list);
            return list.ToArray();
        }

        private void Collect(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            foreach (Component c in m_listComponents)
            {
                if (type.IsInstanceOfType(c) && !c.m_bDestroyed)
                    list.Add(c);
            }
            foreach (Transform child in transform.m_listChildren)
                child.gameObject.Collect(type, includeInactive, list);
        }

        /// <summary>Unity's Find: a name, or a path from a root object; active objects only.</summary>
        public static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject root in s_listRoots.ToArray())
            {
                if (root.m_bDestroyed)
                    continue;
                if (slash < 0)
                {
                    GameObject hit = root.FindByName(first);
                    if (hit != null)
                        return hit;
                }
                else if (root.name == first)
                {
                    Transform t = root.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy)
                        return t.gameObject;
                }
            }
            return null;
        }

        private GameObject FindByName(string target)
        {
            if (!m_bActiveSelf)
                return null;
            if (name == target)
                return this;
            foreach (Transform child in transform.m_listChildren)
            {
                GameObject hit = child.gameObject.FindByName(target);
                if (hit != null)
                    return hit;
            }
            return null;
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_listComponents.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_bDestroyed && EngineLoop.Invoke(mb, methodName, value, true))
                    received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>A deep copy of this tree, the copy's references into the tree pointing at the copy.</summary>
        internal GameObject Clone(Transform parent, bool inScene)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject copy = CloneTree(map, inScene);
            copy.name = name + "(Clone)";
            foreach (Object o in map.Values)
            {
                Component c = o as Component;
                if (c != null)
                    Remap(c, map);
            }
            if (parent != null)
                copy.transform.parent = parent;
            if (inScene)
                EngineLoop.Refresh(copy);
            return copy;
        }

        private GameObject CloneTree(Dictionary<Object, Object> map, bool inScene)
        {
            GameObject copy = new GameObject(name, inScene);
            copy.m_bActiveSelf = m_bActiveSelf;
            copy.tag = tag;
            copy.layer = layer;
            map[this] = copy;
            Transform t = transform, ct = copy.transform;
            ct.m_vecLocalPosition = t.m_vecLocalPosition;
            ct.m_vecLocalScale = t.m_vecLocalScale;
            ct.localRotation = t.localRotation;
            map[t] = ct;
            for (int i = 1; i < m_listComponents.Count; i++)
            {
                Component c = m_listComponents[i];
                Component cc = (Component)c.ShallowCopy();
                cc.m_cGameObject = copy;
                if (cc is MonoBehaviour)
                    ((MonoBehaviour)cc).ResetLife();
                copy.m_listComponents.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in t.m_listChildren)
            {
                GameObject cchild = child.gameObject.CloneTree(map, false);
                cchild.m_bInScene = inScene;
                cchild.transform.m_cParent = ct;
                ct.m_listChildren.Add(cchild.transform);
            }
            return copy;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(Object).IsAssignableFrom(f.FieldType))
                        continue;
                    object v = f.GetValue(c);
                    Object mapped;
                    if (v != null && map.TryGetValue((Object)v, out mapped))
                        f.SetValue(c, mapped);
                }
            }
        }

        internal override void DestroyNow()
        {
            if (m_bDestroyed)
                return;
            foreach (Transform child in transform.m_listChildren.ToArray())
                child.gameObject.DestroyNow();
            m_bDestroyed = true;
            EngineLoop.Refresh(this);
            foreach (Component c in m_listComponents.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.m_bAwoken)
                    EngineLoop.Invoke(mb, "OnDestroy", null, false);
                c.m_bDestroyed = true;
            }
            if (transform.m_cParent != null)
                transform.m_cParent.m_listChildren.Remove(transform);
            s_listRoots.Remove(this);
            m_bDestroyed = true;
        }

        internal sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }

    public class Component : Object
    {
        internal GameObject m_cGameObject;

        public GameObject gameObject
        {
            get { return m_cGameObject; }
        }

        public Transform transform
        {
            get { return m_cGameObject.transform; }
        }

        public override string name
        {
            get { return m_cGameObject.name; }
            set { m_cGameObject.name = value; }
        }

        public string tag
        {
            get { return m_cGameObject.tag; }
            set { m_cGameObject.tag = value; }
        }

        public Collider collider
        {
            get { return m_cGameObject.collider; }
        }

        // Unity 4 (obsolete there): the active state of the component's object.
        public bool active
        {
            get { return m_cGameObject.active; }
            set { m_cGameObject.active = value; }
        }

        public Camera camera
        {
            get { return m_cGameObject.camera; }
        }

        public AudioSource audio
        {
            get { return m_cGameObject.audio; }
        }

        public T GetComponent<T>()
        {
            return m_cGameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_cGameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return m_cGameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return m_cGameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_cGameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_cGameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_cGameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName)
        {
            m_cGameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            m_cGameObject.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            m_cGameObject.SendMessage(methodName, value, options);
        }

        internal override void DestroyNow()
        {
            if (m_bDestroyed)
                return;
            if (this is Transform)
            {
                m_cGameObject.DestroyNow();
                return;
            }
            m_bDestroyed = true;
            MonoBehaviour mb = this as MonoBehaviour;
            if (mb != null)
            {
                EngineLoop.Refresh(m_cGameObject);
                if (mb.m_bAwoken)
                    EngineLoop.Invoke(mb, "OnDestroy", null, false);
            }
            m_cGameObject.m_listComponents.Remove(this);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_cParent;
        internal readonly List<Transform> m_listChildren = new List<Transform>();
        internal Vector3 m_vecLocalPosition = Vector3.zero;
        internal Vector3 m_vecLocalScale = Vector3.one;

        public Vector3 localPosition
        {
            get { return m_vecLocalPosition; }
            set { m_vecLocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_vecLocalScale; }
            set { m_vecLocalScale = value; }
        }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Quaternion rotation
        {
            // Only the local rotation, with no parent rotation combined into it, unlike Unity's
            // world rotation.
            get { return localRotation; }
            set { localRotation = value; }
        }

        /// <summary>
        /// Stored apart from localRotation, so setting one leaves the other unchanged; in Unity
        /// both describe the same rotation.
        /// </summary>
        public Vector3 localEulerAngles { get; set; }

        public Vector3 eulerAngles
        {
            get { return localEulerAngles; }
            set { localEulerAngles = value; }
        }

        /// <summary>The world position: the local offsets summed up the hierarchy.</summary>
        public Vector3 position
        {
            // Parent rotation and scale are not applied; Unity carries the local position through
            // them. Example: a parent at (1,0,0) with scale 2 and a child at local (1,0,0) give
            // (2,0,0) here but (3,0,0) in Unity.
            get { return m_cParent == null ? m_vecLocalPosition : m_cParent.position + m_vecLocalPosition; }
            set { m_vecLocalPosition = m_cParent == null ? value : value - m_cParent.position; }
        }

        public Transform parent
        {
            get { return m_cParent; }
            set
            {
                if (m_cParent == value)
                    return;
                GameObject go = gameObject;
                if (m_cParent != null)
                    m_cParent.m_listChildren.Remove(this);
                else
                    GameObject.s_listRoots.Remove(go);
                // The local position is kept, so the world position moves with the new parent;
                // Unity's parent setter keeps the world position instead.
                m_cParent = value;
                if (value != null)
                {
                    value.m_listChildren.Add(this);
                    SetInScene(go, value.gameObject.m_bInScene);
                }
                else if (go.m_bInScene)
                    GameObject.s_listRoots.Add(go);
                EngineLoop.Refresh(go);
            }
        }

        private static void SetInScene(GameObject go, bool inScene)
        {
            go.m_bInScene = inScene;
            foreach (Transform child in go.transform.m_listChildren)
                SetInScene(child.gameObject, inScene);
        }

        public Transform root
        {
            get { return m_cParent == null ? this : m_cParent.root; }
        }

        public int childCount
        {
            get { return m_listChildren.Count; }
        }

        public int GetChildCount()
        {
            return m_listChildren.Count;
        }

        public Transform GetChild(int index)
        {
            return m_listChildren[index];
        }

        /// <summary>A child by name or by "a/b/c" path, active or not.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.m_listChildren)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                    return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            // Adds the offset only; Unity also applies this transform's rotation and scale.
            return this.position + position;
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            // Subtracts the offset only, as TransformPoint adds it; Unity also undoes rotation and
            // scale.
            return position - this.position;
        }

        public Vector3 InverseTransformPoint(float x, float y, float z)
        {
            return InverseTransformPoint(new Vector3(x, y, z));
        }

        public void Rotate(float x, float y, float z)
        {
            // Adds to the stored euler angles only and leaves localRotation untouched; Unity
            // rotates about the local axes and changes the actual rotation.
            localEulerAngles = localEulerAngles + new Vector3(x, y, z);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
        }

        public IEnumerator GetEnumerator()
        {
            return m_listChildren.ToArray().GetEnumerator();
        }
    }

    public class Behaviour : Component
    {
        private bool m_bEnabled = true;

        public bool enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value)
                    return;
                m_bEnabled = value;
                if (this is MonoBehaviour && gameObject != null)
                    EngineLoop.Refresh(gameObject);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_bEnabled && gameObject.activeInHierarchy; }
        }
    }
}
