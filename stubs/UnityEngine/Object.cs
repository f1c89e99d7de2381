// Stand-in for the 3-D engine's object model (UnityEngine): objects, components, hierarchy, tags,
// Instantiate/Destroy with the engine's null semantics, SendMessage. Plain: no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = string.Empty;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name; }

        /// <summary>Clones a prefab's whole hierarchy and components into the running scene.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Only a GameObject or a Component can be cloned here; any other Object, such as a
            // material, throws, whereas Unity clones those too.
            if (source == null) throw new ArgumentException("Instantiate: nothing to clone");
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(null, map);
            foreach (var pair in map) (pair.Value as Component)?.Remap(map);
            Host.Log("made " + copy.name);
            copy.Awaken();
            return original is Component c ? map[c] : copy;
        }

        /// <summary>Removes the object at the end of the frame; from then on it compares equal to null.</summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            Host.destroyQueue.Add(obj);
        }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        public readonly Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.AddToScene(this);
        }

        private GameObject(string name, Transform transform)
        {
            this.name = name;
            this.transform = transform;
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (inScene) Host.Log(name + (value ? " activated" : " deactivated"));
            if (value) Awaken();
            else foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>(true)) mb.StopAllCoroutines();
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            // No Awake is called for the new component, unlike Unity, which runs Awake at once
            // when the object is active.
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class { return GetComponentInChildren(typeof(T)) as T; }

        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            Component c = GetComponent(type);
            if (c != null) return c;
            foreach (Transform child in transform.children)
            {
                c = child.gameObject.GetComponentInChildren(type);
                if (c != null) return c;
            }
            return null;
        }

        public List<T> GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            var found = new List<T>();
            if (!includeInactive && !activeInHierarchy) return found;
            foreach (Component c in components) if (c is T t && !c.destroyed) found.Add(t);
            foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return found;
        }

        public bool CompareTag(string t) { return tag == t; }

        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Light light { get { return GetComponent<Light>(); } }

        /// <summary>Calls the named method, whatever its visibility, on every script of this object.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = Host.FindMethod(c.GetType(), methodName, 0);
                if (m == null) continue;
                received = true;
                Host.Log("message " + methodName + " to " + name);
                Host.Invoke(c, m, null);
            }
            if (!received) Host.Log("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>The first active object in the scene with the tag, or null.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined just gives null here, unlike Unity, which throws.
            foreach (GameObject go in Host.scene) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var t = (Transform)transform.ShallowCopy();
            var copy = new GameObject(name, t) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = t;
            t.gameObject = copy;
            t.children = new List<Transform>();
            t.parent = parent;
            parent?.children.Add(t);
            copy.components.Add(t);
            Host.AddToScene(copy);
            foreach (Component c in components)
            {
                if (c == transform) continue;
                // MemberwiseClone copies every field, private and non-serialized ones included,
                // whereas Unity's Instantiate copies only serialized fields and leaves the rest at
                // their initial values.
                var cc = (Component)c.ShallowCopy();
                cc.gameObject = copy;
                cc.Cloned();
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children) child.gameObject.CloneTree(t, map);
            return copy;
        }

        internal void Awaken()
        {
            if (!activeInHierarchy || !inScene) return;
            foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>(false)) mb.CallAwake();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        internal virtual void Cloned() { }

        /// <summary>Points the clone's references into the prefab at the matching clones, as the engine does.</summary>
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(this);
                    // Only single Object fields and Object arrays are repointed; a List of Objects
                    // keeps pointing into the original, whereas Unity remaps serialized lists too.
                    if (v is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out Object r)) f.SetValue(this, r);
                    else if (v is Object[] arr && f.FieldType.GetElementType().IsSubclassOf(typeof(Object)))
                    {
                        var copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (!ReferenceEquals(copy[i], null) && map.TryGetValue(copy[i], out Object e)) copy[i] = e;
                        f.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        internal float yaw;

        public Vector3 position
        {
            // Parent rotation and scale are ignored: the world position is just the sum of local
            // positions up the chain, unlike Unity, which applies each parent's rotation and
            // scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }

        /// <summary>Turns the position about the axis through the point by the angle in degrees.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Vector3 k = axis.normalized;
            Vector3 v = position - point;
            float rad = angle * Mathf.Deg2Rad, cos = (float)Math.Cos(rad), sin = (float)Math.Sin(rad);
            Vector3 rotated = v * cos + Vector3.Cross(k, v) * sin + k * (Vector3.Dot(k, v) * (1 - cos));
            position = point + rotated;
            // Only a yaw angle is kept, and it grows by the angle whatever the axis, whereas Unity
            // turns the full rotation about the given axis.
            yaw += angle;
        }

        /// <summary>Turns the object in place about the axis by the angle in radians.</summary>
        public void RotateAround(Vector3 axis, float angle) { yaw += angle * Mathf.Rad2Deg; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Host.Routine> routines = new List<Host.Routine>();
        internal List<Host.Repeat> repeats = new List<Host.Repeat>();

        internal bool Live { get { return !destroyed && enabled && gameObject != null && !gameObject.destroyed && gameObject.activeInHierarchy && gameObject.inScene; } }

        internal override void Cloned()
        {
            awoken = started = false;
            routines = new List<Host.Routine>();
            repeats = new List<Host.Repeat>();
        }

        internal void CallAwake()
        {
            if (awoken) return;
            awoken = true;
            Host.Call(this, "Awake");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Host.Routine(this, routine);
            routines.Add(r);
            r.Step();
            return r.handle;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Host.Routine r in routines) if (r.name == methodName) r.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Host.Routine r in routines) r.done = true;
            routines.Clear();
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            repeats.Add(new Host.Repeat { method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() { repeats.Clear(); }

        public void CancelInvoke(string methodName) { repeats.RemoveAll(r => r.method == methodName); }
    }

    public sealed class Coroutine
    {
        internal Host.Routine routine;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
