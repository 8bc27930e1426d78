// Stand-in for the Unity engine: only the members the game calls, with no renderer, physics or sound.
// The engine's own part (starting the scene, frames, typed input) is in Engine.cs beside this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public struct Rect
    {
        /// <summary>
        /// The arguments are dropped in this stub; Unity's Rect keeps them as x, y, width and
        /// height.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public enum TextAnchor { LowerCenter }

    public enum TextureFormat { RGB24 }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; }
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                    return (T)component;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(item => item.name == name && item.activeInHierarchy);
        }
    }

    /// <summary>
    /// Destroy has an empty body in this stub, so nothing is removed; Unity destroys the object
    /// once the current frame's update ends.
    /// </summary>
    public class Object
    {
        // Nothing native is held here to release.
        public static void Destroy(Object obj)
        {
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(time, this, methodName, delegate { Engine.Send(this, methodName); });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Cancel(this, methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(routine);
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Light : Behaviour
    {
        public Color color;
    }

    public class AudioClip
    {
        public string name;

        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool loop;

        public void Play()
        {
            Debug.Log("[Audio] " + gameObject.name + " plays " + clip.name + (loop ? " (loop)" : "") + (pitch != 1 ? " at pitch " + pitch : ""));
        }
    }

    public class Resources
    {
        // Every sound is a blank placeholder clip named after its path.
        public static T Load<T>(string path) where T : class
        {
            return new AudioClip(path) as T;
        }
    }

    public class MeshRenderer : Component
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Play does nothing in this stub; Unity's Animator switches to the named state on the
        /// given layer at the given normalized time.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
        }
    }

    // Blank: there is no renderer to read pixels from.
    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }
    }

    public class Screen
    {
        /// <summary>
        /// A fixed 720 by 1280 here; Unity reports the size of the actual screen or window.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;
    }

    public class Random
    {
        private static System.Random _random = new System.Random();

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    public class Application
    {
        public static int targetFrameRate;
    }

    public class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Saved to PlayerPrefs.txt in the folder the program runs in, one "key<TAB>value" a line.
    public class PlayerPrefs
    {
        private const string FILE = "PlayerPrefs.txt";
        private static Dictionary<string, string> _values = Load();

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(FILE))
            {
                foreach (string line in File.ReadAllLines(FILE))
                {
                    string[] pair = line.Split(new char[] { '\t' }, 2);
                    values[pair[0]] = pair[1];
                }
            }
            return values;
        }

        public static bool HasKey(string key)
        {
            return _values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return HasKey(key) ? int.Parse(_values[key]) : 0;
        }

        public static string GetString(string key)
        {
            return HasKey(key) ? _values[key] : "";
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        /// <summary>
        /// Each set rewrites the whole file at once in this stub, whereas Unity writes to disk on
        /// PlayerPrefs.Save or when the application quits.
        /// </summary>
        public static void SetString(string key, string value)
        {
            _values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in _values)
                lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FILE, lines);
        }

        public static void DeleteAll()
        {
            _values.Clear();
            File.Delete(FILE);
        }
    }
}
