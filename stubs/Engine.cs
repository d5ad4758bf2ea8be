// Stand-in for the Unity engine, not the engine itself: game objects, components, the loaded
// scene and the frame loop, with only what the game scripts call and what a host needs to drive
// them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        internal bool unloaded;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>Active itself, with every parent active, in the loaded scene.</summary>
        public bool activeInHierarchy =>
            !unloaded && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return null;
        }

        /// <summary>The first active object of the loaded scene with that name, else null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>Calls the named method on every component of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, Engine.Members);
                if (method != null)
                    Engine.Call(method, component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now; the frame loop resumes it later.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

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

        public int GetChildCount() => children.Count;
        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEulerAngles + eulerAngles; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        /// <summary>Turns a direction by the angles: about z, then x, then y, in degrees.</summary>
        public Vector3 TransformDirection(Vector3 direction)
        {
            double z = localEulerAngles.z * Math.PI / 180, x = localEulerAngles.x * Math.PI / 180, y = localEulerAngles.y * Math.PI / 180;
            double x1 = direction.x * Math.Cos(z) - direction.y * Math.Sin(z);
            double y1 = direction.x * Math.Sin(z) + direction.y * Math.Cos(z);
            double y2 = y1 * Math.Cos(x) - direction.z * Math.Sin(x);
            double z2 = y1 * Math.Sin(x) + direction.z * Math.Cos(x);
            return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(z2 * Math.Cos(y) - x1 * Math.Sin(y)));
        }
    }

    /// <summary>
    /// Stand-in only: the loaded scene's objects and the frame loop. A host calls Frame once a frame.
    /// </summary>
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static double scaledTime;
        static int frame;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        /// <summary>
        /// One frame: Awake for new scripts on active objects, Start for enabled ones, Update for
        /// started enabled ones, then the coroutines that are due; then input is cleared.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            scaledTime += Time.deltaTime;
            frame++;
            foreach (string step in new[] { "Awake", "Start", "Update" })
                foreach (GameObject gameObject in objects.ToArray())
                    foreach (Component component in gameObject.components.ToArray())
                        if (component is Behaviour behaviour && gameObject.activeInHierarchy)
                            Step(behaviour, step);
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (routine.frame < frame && scaledTime >= routine.resumeAt)
                {
                    routines.Remove(routine);
                    Resume(routine);
                }
            }
            Input.Clear();
        }

        static void Step(Behaviour behaviour, string step)
        {
            if (step == "Awake")
            {
                if (behaviour.awoken) return;
                behaviour.awoken = true;
            }
            else if (!behaviour.enabled || !behaviour.awoken) return;
            else if (step == "Start")
            {
                if (behaviour.started) return;
                behaviour.started = true;
            }
            else if (!behaviour.started) return;
            MethodInfo method = behaviour.GetType().GetMethod(step, Members, null, Type.EmptyTypes, null);
            if (method != null) Call(method, behaviour, null);
        }

        internal static void Call(MethodInfo method, object target, object[] arguments)
        {
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext()) return;
            routine.resumeAt = scaledTime + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routine.frame = frame;
            routines.Add(routine);
        }

        /// <summary>Unloads the scene: its objects get no more frames and Find no longer sees them.</summary>
        internal static void Unload()
        {
            foreach (GameObject gameObject in objects) gameObject.unloaded = true;
            objects = new List<GameObject>();
        }
    }
}
