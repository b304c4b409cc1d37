// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): only what the game calls, plus what the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name;
        internal bool destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (Alive(obj)) Engine.ScheduleDestroy(obj, t); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = (T)Engine.Clone(original);
            GameObject go = copy as GameObject ?? (copy as Component).gameObject;
            // The rotation argument is ignored here; Unity applies it to the copy.
            go.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool keep;
        internal bool asset;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            var t = new RectTransform();
            t.gameObject = this;
            components.Add(t);
            // Every object gets a RectTransform here, where Unity gives a new GameObject a plain
            // Transform.
            if (!Engine.buildingAssets) Engine.Register(this); else asset = true;
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool before = activeInHierarchy;
            activeSelfField = value;
            if (!before && activeInHierarchy) Engine.Activated(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            if (!asset && !Engine.loading && activeInHierarchy) Engine.AwakeComponent(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && Alive(c)) return t;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.Where(c => Alive(c)).OfType<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(list);
            return list.ToArray();
        }
        private void Collect<T>(List<T> list)
        {
            if (!activeInHierarchy) return;
            foreach (var c in components) if (c is T t && Alive(c)) list.Add(t);
            foreach (var child in transform.children) child.gameObject.Collect(list);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        /// <summary>Called on a copy made by Instantiate, after its references are remapped.</summary>
        internal virtual void OnCloned() { }
        internal Component ShallowCopy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
    }

    public class Coroutine { }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get { return parentField; } }
        public Transform root { get { return parentField == null ? this : parentField.root; } }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentField == null ? Vector3.one : parentField.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (parentField == null) return localPosition;
                Vector3 s = parentField.lossyScale;
                // World position combines only parent positions and scales; unlike Unity, rotation
                // (localEulerAngles) takes no part.
                return parentField.position + new Vector3(s.x * localPosition.x, s.y * localPosition.y, s.z * localPosition.z);
            }
            set
            {
                if (parentField == null) { localPosition = value; return; }
                Vector3 s = parentField.lossyScale, d = value - parentField.position;
                localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }
        private static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        /// <summary>
        /// Always world up here, whatever the rotation, while Unity's transform.up turns with the
        /// object's rotation.
        /// </summary>
        public Vector3 up { get { return Vector3.up; } }

        public void Translate(Vector3 translation) { position = position + translation; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position, scale = lossyScale;
            bool before = gameObject.activeInHierarchy;
            if (parentField != null) parentField.children.Remove(this);
            parentField = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (!before && gameObject.activeInHierarchy) Engine.Activated(gameObject);
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
    }
}
