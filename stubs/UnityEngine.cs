// Stand-in for the Unity engine, which can't be had here: only the members that the scripts in src/Assets call,
// and the engine's own part that they rely on (Engine: the live objects, the scenes and the frame loop).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Func<GameObject[]>> scenes = new Dictionary<string, Func<GameObject[]>>();
        public static string scene;
        internal static string next;

        // One frame: Update on every script, then the scene that was asked for is loaded and its scripts started.
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Input.held = keys;
            foreach (var o in objects.ToArray())
            {
                o.SendMessage("Update");
            }
            if (next == null)
            {
                return;
            }
            scene = next;
            next = null;
            objects.RemoveAll(o => !o.kept);
            var loaded = scenes[scene]();
            objects.AddRange(loaded);
            foreach (var o in loaded)
            {
                o.SendMessage("Start");
            }
        }
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        public List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal bool kept;

        public GameObject(string name, params MonoBehaviour[] scripts)
        {
            this.name = name;
            foreach (var s in scripts)
            {
                s.gameObject = this;
                this.scripts.Add(s);
            }
        }

        // Calls the method of that name on every script of the object, public or not.
        public void SendMessage(string methodName)
        {
            foreach (var s in scripts)
            {
                s.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, null);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        /// <summary>
        /// Unlike Unity, which copies the whole object with its components, this stub's clone has
        /// no scripts and takes only the original's name with "(Clone)" and its local scale,
        /// besides the given position and rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var o = new GameObject(original.name + "(Clone)");
            o.transform.position = position;
            o.transform.rotation = rotation;
            o.transform.localScale = original.transform.localScale;
            Engine.objects.Add(o);
            return o;
        }

        /// <summary>
        /// The object leaves Engine.objects at once, so a later Find in the same frame no longer
        /// sees it, unlike Unity, which destroys objects only after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.objects.Remove(obj);
        }

        public static void DontDestroyOnLoad(MonoBehaviour target)
        {
            target.gameObject.kept = true;
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Turns about the object's own axes by Euler angles in degrees: z, then x, then y.
        public void Rotate(Vector3 eulers)
        {
            rotation = Times(Times(Times(rotation, Turn(0, 1, 0, eulers.y)), Turn(1, 0, 0, eulers.x)), Turn(0, 0, 1, eulers.z));
        }

        static Quaternion Turn(float x, float y, float z, float degrees)
        {
            var half = degrees * MathF.PI / 360;
            var s = MathF.Sin(half);
            return new Quaternion(x * s, y * s, z * s, MathF.Cos(half));
        }

        static Quaternion Times(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                                  a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                                  a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                                  a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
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

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * random.Next(0x1000001) / 0x1000000;
        }
    }

    public enum KeyCode { Space, Z, X, C, V, B, N, M }

    public static class Input
    {
        internal static KeyCode[] held = { };

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept in a file beside the program, read and written on each call, so that they outlive a restart.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, string> Read()
        {
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value.ToString();
            File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    // A device stand-in: says on the console which source starts or stops.
    public class AudioSource : MonoBehaviour
    {
        public void Play()
        {
            Console.WriteLine("AudioSource " + gameObject.name + ": Play");
        }

        public void Stop()
        {
            Console.WriteLine("AudioSource " + gameObject.name + ": Stop");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public bool enabled = true;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.next = sceneName;
        }
    }
}
