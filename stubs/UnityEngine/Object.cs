// Stand-in for the Unity engine (not Unity's code): objects, components and the scene hierarchy,
// only the members that src/, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>Copies the object tree with its components; the copy is named name + "(Clone)".</summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            // Only a GameObject can be copied here. A component throws this same null message,
            // whereas Unity accepts it by copying its whole object and returning the copied
            // component.
            if (!(original is GameObject)) throw new ArgumentException("The Object you want to instantiate is null.");
            bool loading = World.loading;
            World.loading = true;
            GameObject copy = World.Clone((GameObject)original, parent);
            copy.name = original.name + "(Clone)";
            World.loading = loading;
            if (!loading && copy.activeInHierarchy) World.Activate(copy);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) World.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = target is Component ? ((Component)target).transform : ((GameObject)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep, isAsset;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; internal set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            World.objects.Add(this);
            foreach (Type t in components)
                if (t != typeof(RectTransform)) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) World.Activate(this);
            else if (was && !activeInHierarchy) World.Deactivate(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (!World.loading && !isAsset && activeInHierarchy) World.Wake(c);
            return c;
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            // The name is compared whole here, so a path such as "a/b" finds nothing, whereas
            // Unity's Find follows a name containing '/' down the hierarchy.
            return World.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return World.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }

        /// <summary>Calls methodName(value) on every script of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // When no script has the method, nothing happens here, unlike Unity's default, which
            // logs an error that the message has no receiver.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) World.Send(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal bool awoken, started;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy) World.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool isActiveAndEnabled { get { return _enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            // The routine starts here even on an inactive object, unlike Unity, which logs an
            // error and does not start it.
            if (World.Step(co)) World.coroutines.Add(co);
            return co;
        }

        /// <summary>Calls methodName after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            // When it falls due, a name that matches no method is dropped silently here, unlike
            // Unity, which logs that the method couldn't be called.
            World.invokes.Add(new Invocation { due = Time.time + time, target = this, method = methodName });
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            if (World.loading) return;
            if (!was && gameObject.activeInHierarchy) World.Activate(gameObject);
            else if (was && !gameObject.activeInHierarchy) World.Deactivate(gameObject);
        }

        /// <summary>Detaches a fresh copy from the tree it was copied from.</summary>
        internal void Unlink()
        {
            _parent = null;
            children = new List<Transform>();
        }

        Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 s = _parent.lossyScale;
                Vector3 v = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
                localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        /// <summary>Rotates by angle degrees about axis, in local space.</summary>
        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        /// <summary>Finds a child by name, or by a path such as "a/b"; inactive children too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
