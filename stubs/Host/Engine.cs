// Host side of the Unity stand-in, not Unity itself: the scene table, the objects of the loaded
// scene, prefabs, and the frame loop (Awake/Start, Update, 2D triggers, destroys, scene change).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    public static class Engine
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingLevel;
        static bool inFrame;

        /// <summary>Set by Application.Quit: the command loop ends.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>The objects of the loaded scene, in creation order.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        /// <summary>Enters the code that builds a scene under its name.</summary>
        public static void Register(string name, Action build) { scenes[name] = build; }

        /// <summary>Marks an object built by scene code as an asset: out of the scene, for Instantiate.</summary>
        public static void Prefab(GameObject asset)
        {
            asset.prefab = true;
            objects.Remove(asset);
            foreach (Transform child in asset.transform) Prefab(child.gameObject);
        }

        /// <summary>Frame-loop state back to a new start: time, layer collisions, touch and quit.</summary>
        public static void Reset()
        {
            Time.timeScale = 1;
            Physics2D.Reset(false);
            Input.pressed = Input.held = false;
            Screen.orientation = ScreenOrientation.Portrait;
            QuitRequested = false;
        }

        internal static void Add(GameObject created) { objects.Add(created); }

        internal static void LoadLevel(string name)
        {
            if (inFrame) pendingLevel = name;
            else Load(name);
        }

        static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.Log("Level '" + name + "' could not be loaded: it is not in the scene table");
                return;
            }
            foreach (GameObject old in objects) Forget(old);
            objects.Clear();
            doomed.Clear();
            Physics2D.Reset(true);
            Application.loadedLevelName = name;
            Console.WriteLine("scene: " + name);
            build();
            // As in Unity, a loaded scene is awake and started before any frame shows it.
            Wake();
        }

        internal static void Destroy(Object target)
        {
            if (!ReferenceEquals(target, null)) doomed.Add(target);
        }

        static void Forget(GameObject gone)
        {
            gone.destroyed = true;
            foreach (Component part in gone.components) part.destroyed = true;
        }

        static void Remove(GameObject gone)
        {
            foreach (Transform child in gone.transform) Remove(child.gameObject);
            objects.Remove(gone);
            Forget(gone);
        }

        internal static GameObject FindObject(Func<GameObject, bool> match)
        {
            foreach (GameObject candidate in objects)
                if (candidate.activeInHierarchy && match(candidate)) return candidate;
            return null;
        }

        /// <summary>The components of type T on the scene's active objects, in creation order.</summary>
        internal static IEnumerable<T> Active<T>() where T : Component
        {
            foreach (GameObject candidate in objects.ToArray())
                if (candidate.activeInHierarchy)
                    foreach (Component part in candidate.components)
                        if (part is T found) yield return found;
        }

        internal static Camera MainCamera()
        {
            foreach (Camera camera in Active<Camera>())
                if (camera.tag == "MainCamera") return camera;
            return null;
        }

        /// <summary>Calls the named method, public or private, on each behaviour of the object.</summary>
        internal static void SendToAll(GameObject target, string method, params object[] args)
        {
            foreach (Component part in target.components.ToArray())
                if (part is MonoBehaviour behaviour) Send(behaviour, method, args);
        }

        static void Send(MonoBehaviour behaviour, string method, params object[] args)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo found))
            {
                found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (found != null && found.GetParameters().Length != args.Length) found = null;
                methods[(type, method)] = found;
            }
            if (found == null) return;
            try
            {
                found.Invoke(behaviour, args);
            }
            catch (TargetInvocationException error)
            {
                // As in Unity, an exception in a script is logged and the frame goes on.
                Console.WriteLine("error in " + type.Name + "." + method + ": " + error.InnerException);
            }
        }

        /// <summary>Awake, then Start, on each active behaviour that has not had them; returns the
        /// behaviours it went through.</summary>
        static List<MonoBehaviour> Wake()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>(Active<MonoBehaviour>());
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            return behaviours;
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            inFrame = true;
            List<MonoBehaviour> behaviours = Wake();
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && behaviour.gameObject.activeInHierarchy && !behaviour.destroyed)
                    Send(behaviour, "Update");
            Physics2D.SendTriggers();
            foreach (Object target in doomed.ToArray())
            {
                if (target is GameObject gone) Remove(gone);
                else if (target is Component part && !part.destroyed)
                {
                    part.gameObject.components.Remove(part);
                    part.destroyed = true;
                }
            }
            doomed.Clear();
            inFrame = false;
            Input.pressed = false;
            if (pendingLevel != null)
            {
                string next = pendingLevel;
                pendingLevel = null;
                Load(next);
            }
        }

        /// <summary>Runs frames with the touch left as it is.</summary>
        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        /// <summary>One frame with a finger on screen pixel x, y; it is pressed on the frame it
        /// comes down.</summary>
        public static void Touch(float x, float y)
        {
            Input.pressed = !Input.held;
            Input.held = true;
            Input.mousePosition = new Vector3(x, y, 0);
            Run(1);
        }

        /// <summary>Lifts the finger: one frame without it.</summary>
        public static void Release()
        {
            Input.held = Input.pressed = false;
            Run(1);
        }
    }
}
