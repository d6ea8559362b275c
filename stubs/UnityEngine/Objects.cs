// Stand-in for the game engine's objects, components and transforms: only what the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Copy((GameObject)(Object)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Activate(copy);
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add(((GameObject)obj, Time.time + t));

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Objects().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        // A new object is a root of the scene, unless it is given a parent or made a prefab.
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            foreach (Type t in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(t);
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            if (!value && activeInHierarchy)
                Engine.Deactivate(this);
            activeSelf = value;
            if (value && activeInHierarchy)
                Engine.Activate(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;
        public T GetComponentInChildren<T>(bool includeInactive = false) =>
            Engine.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.TryGetComponent(out T c))
                    return c;
            return default;
        }

        public bool CompareTag(string t) => tag == t;

        public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name);

        public static GameObject FindGameObjectWithTag(string t) => Engine.Objects().FirstOrDefault(g => g.tag == t);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);

        internal virtual Component Clone(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        // Switching runs OnEnable or OnDisable at once on an object that is running.
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy)
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        internal override Component Clone(GameObject owner)
        {
            Behaviour b = (Behaviour)base.Clone(owner);
            b.awoken = b.started = false;
            return b;
        }

        public bool isActiveAndEnabled => isEnabled && !gameObject.destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        Quaternion local = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                Engine.roots.Remove(gameObject);
                parentTransform = value;
                if (value == null)
                    Engine.roots.Add(gameObject);
                else
                    value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Quaternion localRotation { get => local; set => local = value.normalized; }

        Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + local * Vector3.Scale(localScale, p);
            return parent == null ? v : parent.TransformPoint(v);
        }

        Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 v = local.Inverse() * ((parent == null ? w : parent.InverseTransformPoint(w)) - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? local : parent.rotation * local;
            set => localRotation = parent == null ? value : parent.rotation.Inverse() * value.normalized;
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = parent == null ? new Vector3(1f, 1f, 1f) : parent.lossyScale;
                return new Vector3(MathF.Abs(s.x * localScale.x), MathF.Abs(s.y * localScale.y), MathF.Abs(s.z * localScale.z));
            }
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 right => rotation * new Vector3(1f, 0f, 0f);

        public void Rotate(float x, float y, float z) => localRotation = local * Quaternion.Euler(x, y, z);

        internal override Component Clone(GameObject owner)
        {
            Transform t = (Transform)base.Clone(owner);
            t.parentTransform = null;
            t.children = new List<Transform>();
            return t;
        }

        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
    }
}
