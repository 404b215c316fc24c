// Stand-in for the Unity engine (not Unity's code): trigger contacts that the host reports, the
// overlap query, colliders and rigidbodies; the player's input; the orthographic camera.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        internal bool touchable { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class MeshCollider : Collider { }

    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public static class LayerMask
    {
        /// <summary>The project's own layer "Player" (8); -1 for a name that is no layer here.</summary>
        public static int NameToLayer(string layerName)
        {
            return layerName == "Player" ? 8 : -1;
        }
    }

    public static class Physics
    {
        public static bool autoSyncTransforms = true;
        public static bool reuseCollisionCallbacks;
        static readonly List<Collider[]> contacts = new List<Collider[]>();
        static readonly List<Collider[]> entering = new List<Collider[]>();
        static readonly List<Collider[]> parting = new List<Collider[]>();

        /// <summary>The host reports that two colliders touch from the next frame on.</summary>
        public static void ReportContact(Collider a, Collider b)
        {
            entering.Add(new[] { a, b });
        }

        /// <summary>The host reports that two colliders part in the next frame.</summary>
        public static void ReportSeparation(Collider a, Collider b)
        {
            parting.Add(new[] { a, b });
        }

        static void Tell(Collider[] pair, string message)
        {
            pair[0].gameObject.SendMessage(message, pair[1]);
            pair[1].gameObject.SendMessage(message, pair[0]);
        }

        static bool Same(Collider[] p, Collider[] q)
        {
            return (p[0] == q[0] && p[1] == q[1]) || (p[0] == q[1] && p[1] == q[0]);
        }

        /// <summary>OnTriggerEnter when a contact begins, OnTriggerStay each frame while it lasts,
        /// OnTriggerExit when the colliders part; only enabled colliders on active objects.</summary>
        internal static void Step()
        {
            contacts.RemoveAll(p => !p[0].touchable || !p[1].touchable);
            foreach (Collider[] pair in contacts.ToArray()) Tell(pair, "OnTriggerStay");
            foreach (Collider[] pair in parting.ToArray())
            {
                Collider[] known = contacts.Find(p => Same(p, pair));
                if (known == null) continue;
                contacts.Remove(known);
                Tell(known, "OnTriggerExit");
            }
            parting.Clear();
            foreach (Collider[] pair in entering.ToArray())
                if (pair[0].touchable && pair[1].touchable && contacts.Find(p => Same(p, pair)) == null)
                {
                    contacts.Add(pair);
                    Tell(pair, "OnTriggerEnter");
                }
            entering.Clear();
        }

        /// <summary>The enabled colliders on active objects of the mask's layers within radius of position.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> found = new List<Collider>();
            foreach (GameObject go in World.objects)
                foreach (Component c in go.components)
                    if (c is Collider && ((Collider)c).touchable && (layerMask & (1 << go.layer)) != 0
                        && Vector3.Distance(go.transform.position, position) <= radius)
                        found.Add((Collider)c);
            return found.ToArray();
        }
    }

    public enum KeyCode { None = 0, Space = 32, Escape = 27, RightArrow = 275 }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
        public static Vector3 mousePosition;
        static bool held;
        static int downFrame = -1, keyFrame = -1;
        static KeyCode key;

        public static bool GetMouseButtonDown(int button) { return button == 0 && downFrame == Time.frameCount; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetKeyDown(KeyCode k) { return k == key && keyFrame == Time.frameCount; }
        public static bool GetKey(KeyCode k) { return GetKeyDown(k); }

        /// <summary>The host puts a finger down at, or moves it to, screen pixel x, y.</summary>
        public static void Touch(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            if (!held) downFrame = Time.frameCount + 1;
            held = true;
        }

        public static void Release() { held = false; }

        /// <summary>The host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode k)
        {
            key = k;
            keyFrame = Time.frameCount + 1;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject go = World.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * halfWidth, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * halfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }
    }
}
