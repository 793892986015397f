// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts call, and
// what the engine does to run them (the loaded scene's objects, Awake, OnEnable, Start and the frames, input,
// PlayerPrefs). It draws and plays nothing; it prints what a player would see or hear change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool loading;

        public static void Print(string line)
        {
            if (!loading)
            {
                Console.WriteLine(line);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        public static void Wake()
        {
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awake))
            {
                script.awake = true;
                Call(script, "Awake");
                Call(script, "OnEnable");
            }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
        }

        public static void Frame()
        {
            Wake();
            // Each of the three methods runs once per frame here, while Unity may run FixedUpdate
            // zero or several times per frame on its fixed timestep.
            foreach (string method in new[] { "FixedUpdate", "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour script in Scripts().Where(s => s.gameObject.activeSelf))
                {
                    Call(script, method);
                }
            }
            foreach (AudioSource source in objects.SelectMany(o => o.components).OfType<AudioSource>().Where(s => s.isPlaying))
            {
                source.time += Time.deltaTime;
            }
        }

        public static void Call(object target, string method, params object[] args)
        {
            try
            {
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public class Object
    {
        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
    }

    public sealed class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            if (!components.Any(typeof(Transform).IsAssignableFrom))
            {
                AddComponent(typeof(Transform));
            }
            foreach (Type type in components)
            {
                AddComponent(type);
            }
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return GetComponent<Transform>(); }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only the flag and a printed line change, while Unity would also call OnEnable or
        /// OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Engine.Print(name + (value ? " shown" : " hidden"));
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
        public Rect rect;
        public Vector3 anchoredPosition3D;
    }

    public struct Rect
    {
        public float width;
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is fixed at 0.02 s, unlike Unity's deltaTime, which follows real frame time, so ten
        /// frames here always count as 0.2 s.
        /// </summary>
        public static readonly float deltaTime = 0.02f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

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

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool escape, touching;
        public static Vector3 mousePosition;

        /// <summary>
        /// The key is ignored and the escape flag is returned for as long as it is set, while Unity
        /// reports a key down or up only in the one frame it changes.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return escape;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return escape;
        }

        public static bool GetMouseButton(int button)
        {
            return touching;
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, whereas Unity's PlayerPrefs persist between
        /// runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This returns the first Camera on any active object, with no check of the MainCamera tag
        /// that Unity's Camera.main requires.
        /// </summary>
        public static Camera main
        {
            get { return Object.FindObjectOfType<Camera>(); }
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float time { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print(gameObject.name + " plays" + (clip == null ? "" : " " + clip.name));
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Engine.Print(gameObject.name + " stops");
            }
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print(gameObject.name + " plays " + clip.name);
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public bool isPlaying { get; private set; }

        /// <summary>
        /// An unknown name creates and stores a new state here, while Unity returns null for a clip
        /// the component does not have.
        /// </summary>
        public AnimationState this[string name]
        {
            get { return states.TryGetValue(name, out AnimationState state) ? state : states[name] = new AnimationState(); }
        }

        public void Play(string animation = "its animation")
        {
            isPlaying = true;
            Engine.Print(gameObject.name + " animates " + animation);
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Engine.Print(gameObject.name + " stops animating");
            }
            isPlaying = false;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class ParticleEmitter : Component
    {
        bool emitting;

        public bool emit
        {
            get { return emitting; }
            set
            {
                emitting = value;
                Engine.Print(gameObject.name + (value ? " emits" : " stops emitting"));
            }
        }
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        Sprite shown;
        public Color color { get; set; } = new Color(1, 1, 1, 1);

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                shown = value;
                Engine.Print(gameObject.name + " sprite " + value?.name);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<string> loader;

        /// <summary>
        /// The loader is called at once and throws if none is set, while Unity completes a scene
        /// load in the next frame, not during the call.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            loader(sceneName);
        }
    }
}
