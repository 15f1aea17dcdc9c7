// Stand-in for the game engine's object model (see ../../README.md): game objects with their
// components, the transform tree, and the messages that the engine sends to behaviours by name
// (Awake, OnEnable, OnDisable, Start, Update, Invoke, coroutines, SendMessage).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Gives the bare name in this stub, while Unity's Object.ToString puts the type in
        /// parentheses after the name.
        /// </summary>
        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled in this stub sends neither OnEnable nor OnDisable. Unity sends them when
        /// the value changes on an active object.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, (IEnumerator)Send(methodName));

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        /// <summary>Calls the named method, private ones included, if this behaviour has it.</summary>
        internal object Send(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Activated(value);
        }

        void Activated(bool on)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) Wake(behaviour, on);
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf) child.gameObject.Activated(on);
        }

        static void Wake(MonoBehaviour behaviour, bool on)
        {
            if (on && !behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            // OnEnable and OnDisable reach disabled behaviours too in this stub, while Unity sends
            // them only to enabled ones.
            behaviour.Send(on ? "OnEnable" : "OnDisable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy) Wake(behaviour, true);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SendMessage(string methodName) => Message(methodName, null);

        /// <summary>Sends a message to every behaviour of this object, with one argument for methods that take it.</summary>
        internal void Message(string methodName, object arg)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Send(methodName, arg);
        }

        /// <summary>
        /// The name is matched whole here, while Unity also reads a name that contains slashes as a
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public enum Space { World, Self }

    public sealed class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // Position ignores the parents' localScale in this stub, while Unity scales the local
            // position by each parent's scale.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            var turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self) localRotation *= turn;
            else rotation = turn * rotation;
        }

        /// <summary>The children, in the order they were parented.</summary>
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float time { get; internal set; }
    }

    /// <summary>The frame loop: what the engine does between two drawn frames.</summary>
    static class Engine
    {
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static int frame;

        internal static void Reset()
        {
            GameObject.all.Clear();
            invokes.Clear();
            routines.Clear();
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1f;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Resume(owner, routine);

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            // Other yields, a nested IEnumerator among them, resume on the next frame here, while
            // Unity waits for a yielded IEnumerator to finish.
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            routines.Add((owner, routine, Time.time + wait, frame + 1));
        }

        internal static void Frame()
        {
            frame++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            AudioSettings.dspTime += 1.0 / 60.0;

            Input.BeginFrame();
            Physics.Step();

            var active = GameObject.all.Where(g => g.activeInHierarchy).ToList();
            foreach (var go in active)
                foreach (var component in go.components.ToList())
                {
                    if (component is MonoBehaviour mb && mb.enabled && !mb.started && go.activeInHierarchy)
                    {
                        mb.started = true;
                        mb.Send("Start");
                    }
                    else if (component is AudioSource source && !source.started)
                    {
                        source.started = true;
                        if (source.playOnAwake && source.clip != null) source.Play();
                    }
                }
            foreach (var go in active)
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.enabled && mb.started && go.activeInHierarchy) mb.Send("Update");

            foreach (var due in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(due);
                due.owner.Send(due.method);
            }
            // An inactive object's coroutines only pause here and resume when it is active again,
            // while Unity stops them when the object is deactivated.
            foreach (var r in routines.Where(r => r.at <= Time.time && r.frame <= frame && r.owner.gameObject.activeInHierarchy).ToList())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }

            AudioSource.Step(1f / 60f);
            Audio.AudioMixer.Step(1f / 60f);
            EventSystems.EventSystem.pointerOverUI = false;
        }
    }
}
