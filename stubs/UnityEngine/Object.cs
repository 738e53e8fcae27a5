/*
 * Stand-in for the Unity engine: objects, components, the scene and its frame loop. Only the
 * members that src/ and host/ call are here, doing plain real work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The copy has no children and gets only public fields, with reference values shared;
        /// Unity's Instantiate copies the whole hierarchy and every serialized field.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            return original.Clone();
        }

        /// <summary>
        /// Only the object itself leaves the scene at the end of the frame, and its children stay
        /// listed though no longer live; Unity destroys the children too.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.now + time));
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            this.inScene = inScene;
            if (inScene) scene.Add(this);
        }

        /// <summary>In the scene, active, and under active parents.</summary>
        internal bool live
        {
            get { return inScene && activeSelf && (transform.parent == null || transform.parent.gameObject.live); }
        }

        /// <summary>
        /// Only Awake runs on activation here; Unity also sends OnEnable and OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.WakeAll();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.WakeAll();
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public static GameObject Find(string name) { return scene.FirstOrDefault(o => o.live && o.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return scene.FirstOrDefault(o => o.live && o.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.Where(o => o.live && o.tag == tag).ToArray(); }

        /// <summary>
        /// A live copy: each component anew with its public fields, where a field that points at
        /// this object or one of its components points at the copy's counterpart.
        /// </summary>
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component original in components)
            {
                Component component = (Component)Activator.CreateInstance(original.GetType());
                component.gameObject = copy;
                copy.components.Add(component);
            }
            for (int i = 0; i < components.Count; i++)
            {
                foreach (FieldInfo field in components[i].GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(components[i]);
                    if (value == this)
                        value = copy;
                    else if (value is Component part && part.gameObject == this)
                        value = copy.components[components.IndexOf(part)];
                    field.SetValue(copy.components[i], value);
                }
            }
            Engine.WakeAll();
            return copy;
        }
    }

    /// <summary>The player loop, for host/ and tests: frames, prefabs, and a clean scene.</summary>
    public static class Engine
    {
        internal static double now;
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;

        /// <summary>A template object that takes no part in the scene until it is instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// FixedUpdate runs exactly once per frame here, with deltaTime set to the frame's length;
        /// Unity runs it zero or more times per frame in Time.fixedDeltaTime steps.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            now += seconds;
            foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => b.started))
                Call(behaviour, "FixedUpdate");
            foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => b.started))
                Call(behaviour, "Update");
            foreach (var due in invokes.Where(i => i.due <= now + 1e-6).ToList())
            {
                invokes.Remove(due);
                if (due.target.gameObject.inScene)
                    Call(due.target, due.method);
            }
            foreach (GameObject obj in destroyed)
            {
                obj.inScene = false;
                GameObject.scene.Remove(obj);
            }
            destroyed.Clear();
        }

        public static void Clear()
        {
            GameObject.scene.Clear();
            invokes.Clear();
            destroyed.Clear();
            now = 0;
            quitRequested = false;
            Input.mousePosition = Vector3.zero;
            Array.Clear(Input.mouseButtons);
            Input.scrollWheel = 0;
            Input.keysHeld.Clear();
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            return GameObject.scene.Where(o => o.live).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Runs Awake on each component of a live object that has not had it.</summary>
        internal static void WakeAll()
        {
            foreach (Component component in GameObject.scene.Where(o => o.live).SelectMany(o => o.components).Where(c => !c.awoken).ToList())
            {
                component.awoken = true;
                Call(component, "Awake");
            }
        }

        /// <summary>
        /// Calls a message method by name, the most derived first; like Unity, an exception in a
        /// script is printed and the frame goes on.
        /// </summary>
        static void Call(object target, string method)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info == null) continue;
                try
                {
                    info.Invoke(target, null);
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine("exception: " + e.InnerException);
                }
                return;
            }
        }
    }
}
