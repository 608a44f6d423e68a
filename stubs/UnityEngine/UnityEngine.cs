// A plain stand-in of the Unity engine, so that the game's scripts build and run here. It holds only
// the members the scripts call, and the little the example and tests use to play the engine's part.
// Nothing is drawn, simulated or heard, and no clock runs: delayed calls act at once.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        internal virtual bool isDestroyed => destroyed;

        // False for null and for a destroyed object, as the engine's own test is.
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.isDestroyed;

        public static void Destroy(Object obj, float t = 0f)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
                GameObject.scene.Remove(gameObject);
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            GameObject.scene.Where(g => includeInactive || g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        // The live objects of the loaded scenes.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public GameObject gameObject => this;

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);

        // Calls the named method, public or private, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool isDestroyed => destroyed || gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(string type) => gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
    }

    // Positions are world positions; a parent does not move its children.
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent, bool worldPositionStays = true) => parent.children.Add(this);
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) =>
            GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);

        public static void print(object message) => Debug.Log(message);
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
        public static Quaternion identity => new Quaternion();
    }

    public class Collider : Component { }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    // Kept in memory, one value per key as the engine keeps them: a write of another type replaces
    // the value, and a read of another type than the stored one gives the default.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static void SetFloat(string key, float value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetString(string key, string value) => values[key] = value;
        public static void Save() { }

        public static void DeleteAll() => values.Clear();
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        AudioClip assignedClip;
        public bool isPlaying { get; private set; }

        // Assigning a clip stops what was playing, as in the engine.
        public AudioClip clip
        {
            get => assignedClip;
            set { assignedClip = value; isPlaying = false; }
        }

        public void Play() => isPlaying = true;

        // Plays the clip from a new object at that position.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject oneShot = new GameObject("One shot audio");
            oneShot.transform.position = position;
            AudioSource source = oneShot.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        // Destroys what DontDestroyOnLoad did not keep, then makes the named scene the active one.
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in GameObject.scene.Where(g => !g.kept).ToArray())
                Object.Destroy(gameObject);
            active = new Scene { name = sceneName };
        }
    }
}

namespace UnityEngine.Networking
{
    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;
        public bool isNetworkActive;

        void Awake()
        {
            singleton = this;
        }

        // Ends hosting; there is no network here to close.
        public void StopHost() => isNetworkActive = false;
    }
}
