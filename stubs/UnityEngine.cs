// Stand-in for the Unity engine: only the members that src/ and example/ call, and the frame loop
// that the engine runs, for a host (example/, tests/) to call. Not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed, kept;

        /// <summary>
        /// Unity also overrides == so that a destroyed object compares equal to null; this stub
        /// only changes the bool test, so == null stays false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        // The object goes at the end of the frame.
        public static void Destroy(Object o)
        {
            Engine.doomed.Add(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            o.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string name, tag;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
        }

        /// <summary>
        /// An unknown tag gives null here, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Objects.Find(g => g.tag == tag);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Engine.Call(c, "Awake");
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the coroutine at once up to its first yield.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }
    }

    public class Transform
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// The stub adds the angles with no wrapping, so x can fall below 0 or pass 360, unlike
        /// Unity, whose eulerAngles come back in 0 to 360.
        /// </summary>
        public void Rotate(Vector3 by)
        {
            eulerAngles = new Vector3(eulerAngles.x + by.x, eulerAngles.y + by.y, eulerAngles.z + by.z);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Only two keys exist here, unlike Unity's KeyCode, which lists every key.
    /// </summary>
    public enum KeyCode { L, S }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.Key == key;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Quit = true;
        }
    }

    // What the engine does around the scripts; the host registers the scenes and runs the frames.
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static KeyCode? Key;
        public static bool Quit;
        public static float Time;
        internal static string pending;
        internal static List<Object> doomed = new List<Object>();
        static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        // Opens a scene in an empty world, as the editor plays the scene that is open.
        public static void Play(string scene)
        {
            Objects.Clear();
            routines.Clear();
            doomed.Clear();
            Key = null;
            Quit = false;
            Time = 0f;
            pending = null;
            Scenes[scene]();
        }

        public static void Frame(float length)
        {
            Time += length;
            var behaviours = Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours)
            {
                Call(b, "Update");
            }
            foreach (var r in routines.ToList().Where(r => r.wake <= Time))
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            Key = null;
            doomed.ForEach(o => o.destroyed = true);
            doomed.Clear();
            if (pending != null)
            {
                Objects.FindAll(g => !g.kept).ForEach(g => g.destroyed = true);
                Scenes[pending]();
                pending = null;
            }
            Objects.RemoveAll(g => g.destroyed);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, Time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
        }

        internal static void Call(object o, string method)
        {
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Replaces the open scenes at the end of the frame.
        public static void LoadSceneAsync(string name)
        {
            Engine.pending = name;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction listener)
        {
            listeners += listener;
        }

        public void Invoke()
        {
            listeners?.Invoke();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
