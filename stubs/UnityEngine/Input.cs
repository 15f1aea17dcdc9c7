// Stand-in for the engine's input, screen, camera and small physics (see ../../README.md):
// touches and the pointer as the host sets them (the first touch also drives the mouse, as on a
// phone), sphere colliders with raycasts, trigger and collision messages and OnMouseDrag, and
// rigidbodies that integrate their forces.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Space, UpArrow, DownArrow }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
        public TouchPhase phase { get; internal set; }
        public int fingerId { get; internal set; }
        public int tapCount { get; internal set; }
    }

    public static class Input
    {
        internal static Vector2[] fingers = new Vector2[0];
        internal static int tapCount = 1;
        internal static bool liftAfterFrame;
        internal static Vector2 pointer;
        internal static bool pointerDown;
        internal static readonly HashSet<string> keys = new HashSet<string>();
        static Vector2[] held = new Vector2[0];
        static bool button, buttonBefore;

        public static bool multiTouchEnabled { get; set; }
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Vector3 mousePosition { get; private set; }

        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => button == 0 && Input.button;
        public static bool GetMouseButtonDown(int button) => button == 0 && Input.button && !buttonBefore;
        public static bool GetMouseButtonUp(int button) => button == 0 && !Input.button && buttonBefore;

        public static bool GetKey(string name) => keys.Contains(name);
        public static bool GetKey(KeyCode key) => keys.Contains(key == KeyCode.Space ? "space" : key == KeyCode.UpArrow ? "up" : "down");

        /// <summary>
        /// Gives -1, 0 or 1 at once in this stub, with no smoothing, and 0 for an unknown axis
        /// name. Unity eases the value toward its target and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float Held(string a, string b) => GetKey(a) || GetKey(b) ? 1f : 0f;
            if (axisName == "Vertical") return Held("w", "up") - Held("s", "down");
            if (axisName == "Horizontal") return Held("d", "right") - Held("a", "left");
            return 0f;
        }

        /// <summary>Turns what the host holds down into this frame's touches and mouse state.</summary>
        internal static void BeginFrame()
        {
            var now = new List<Touch>();
            for (int i = 0; i < System.Math.Max(fingers.Length, held.Length); i++)
            {
                bool down = i < fingers.Length, before = i < held.Length;
                var at = down ? fingers[i] : held[i];
                var phase = !down ? TouchPhase.Ended : !before ? TouchPhase.Began
                    : (at - held[i]).magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
                now.Add(new Touch { position = at, deltaPosition = before ? at - held[i] : Vector2.zero, phase = phase, fingerId = i, tapCount = tapCount });
            }
            touches = now.ToArray();
            held = fingers;
            if (liftAfterFrame)
            {
                fingers = new Vector2[0];
                liftAfterFrame = false;
            }

            buttonBefore = button;
            button = pointerDown || touches.Any(t => t.phase != TouchPhase.Ended);
            mousePosition = touches.Length > 0 ? touches[0].position : pointer;
        }

        internal static void Reset()
        {
            fingers = held = new Vector2[0];
            touches = new Touch[0];
            tapCount = 1;
            liftAfterFrame = pointerDown = button = buttonBefore = false;
            keys.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public static Camera main => GameObject.all
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToViewportPoint(Vector3 position) =>
            new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);

        /// <summary>The view direction through a screen point, before the camera's rotation.</summary>
        Vector3 Through(Vector3 position)
        {
            float tan = System.MathF.Tan(fieldOfView * System.MathF.PI / 360f);
            return new Vector3((position.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height,
                (position.y / Screen.height * 2f - 1f) * tan, 1f);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * Through(position));

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * (Through(position) * position.z);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    /// <summary>A sphere collider: radius in world units around the object's position.</summary>
    public class Collider : Component
    {
        /// <summary>
        /// The radius is used as it is here, while Unity's sphere collider scales it with the
        /// object's transform.
        /// </summary>
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        internal Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
    }

    public enum ForceMode { Force }

    public class Rigidbody : Component
    {
        Vector3 force;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }

        /// <summary>A continuous force on a mass of 1, applied over the next step.</summary>
        public void AddForce(Vector3 force, ForceMode mode) => this.force += force;

        /// <summary>
        /// No gravity, drag or mass act here, unlike Unity's Rigidbody, which uses gravity by
        /// default. The position moves by the velocity from before this step's force is added.
        /// </summary>
        internal void Integrate(float dt)
        {
            transform.position += velocity * dt;
            velocity += force * dt;
            force = Vector3.zero;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static GameObject dragged;

        static List<Collider> Colliders() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).ToList();

        /// <summary>The nearest collider that the ray enters; colliders around its origin are passed over.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (var c in Colliders())
            {
                var to = c.transform.position - ray.origin;
                float along = Vector3.Dot(to, ray.direction), square = Vector3.Dot(to, to) - along * along;
                if (to.magnitude <= c.radius || along < 0 || square > c.radius * c.radius) continue;
                float t = along - System.MathF.Sqrt(c.radius * c.radius - square);
                if (t >= best) continue;
                best = t;
                hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * t, distance = t };
            }
            return hit.collider != null;
        }

        internal static void Step()
        {
            foreach (var body in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
                body.Integrate(Time.deltaTime);

            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two colliders on different objects raise messages here, and they pass
                    // through each other. Unity sends trigger and collision messages only when a
                    // Rigidbody is involved, and it pushes solid bodies apart.
                    if (a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Contact(pair, "Enter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Contact(pair, "Exit");
            touching.Clear();
            touching.UnionWith(now);

            // Only OnMouseDrag is sent in this stub, while Unity also sends OnMouseDown, OnMouseUp
            // and the other OnMouse messages.
            if (Input.GetMouseButtonDown(0) && Camera.main != null && Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit))
                dragged = hit.collider.gameObject;
            if (!Input.GetMouseButton(0)) dragged = null;
            dragged?.SendMessage("OnMouseDrag");
        }

        static void Contact((Collider a, Collider b) pair, string change)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                pair.a.gameObject.Message("OnTrigger" + change, pair.b);
                pair.b.gameObject.Message("OnTrigger" + change, pair.a);
            }
            else
            {
                pair.a.gameObject.Message("OnCollision" + change, new Collision(pair.b.gameObject));
                pair.b.gameObject.Message("OnCollision" + change, new Collision(pair.a.gameObject));
            }
        }

        internal static void Reset()
        {
            touching.Clear();
            dragged = null;
        }
    }
}
