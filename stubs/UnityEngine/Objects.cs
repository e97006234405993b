// Stand-in for Unity's object model: game objects, components, transforms and the assets that
// Resources.Load reads from the Resources folder copied beside the build.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Object defines no == operator in this stub, so a destroyed object still compares unequal to
    /// null, unlike Unity, where == reports a destroyed Object as null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly string scene = Host.buildingScene;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Host.objects.Add(this);
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform { get; private set; }
        public int layer { get; set; }
        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                Host.Activate(this, value);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // A RectTransform takes the place of the Transform.
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            if (c is Transform)
            {
                components.Remove(transform);
                transform = (Transform)c;
            }
            components.Add(c);
            Host.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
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

        public T[] GetComponents<T>()
        {
            return gameObject.components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Host.objects.Where(o => o.transform.IsChildOf(transform) && (includeInactive || o.activeInHierarchy))
                .SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                if (!value && gameObject.activeInHierarchy)
                {
                    Host.Enabled(this, false);
                }
                isEnabled = value;
                if (value && gameObject.activeInHierarchy)
                {
                    Host.Enabled(this, true);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartRoutine(this, routine);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;

        public bool isDone { get; internal set; }
    }

    // Positions only: rotation and scale are kept but not applied.
    public class Transform : Component
    {
        Vector3 local;

        public Transform()
        {
            localScale = new Vector3(1f, 1f, 1f);
        }

        public Transform parent { get; private set; }
        public Vector3 localScale { get; set; }

        public Vector3 localPosition
        {
            get { return local; }
            set { local = value; }
        }

        public Vector3 position
        {
            get { return parent == null ? local : parent.position + local; }
            set { local = parent == null ? value : value - parent.position; }
        }

        // Keeps the world position, as Unity does.
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent = p;
            position = world;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            return p - position;
        }

        public bool IsChildOf(Transform t)
        {
            for (Transform x = this; x != null; x = x.parent)
            {
                if (x == t)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    // A renderer stand-in: it keeps its settings and draws nothing.
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; }
    }

    public class Collider2D : Behaviour
    {
    }

    public struct LayerMask
    {
        // The project's layer names, one a line from layer 0, in ProjectSettings/Layers.txt.
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "Layers.txt")), layerName);
        }
    }

    // A device stand-in: it keeps what is playing and sounds nothing.
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Font : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        // A path under Resources without its extension; the extension gives the asset's type.
        public static Object Load(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }
            Object asset;
            switch (Path.GetExtension(file))
            {
                case ".txt":
                    asset = new TextAsset { text = File.ReadAllText(file) };
                    break;
                case ".wav":
                    asset = new AudioClip();
                    break;
                case ".ttf":
                    asset = new Font();
                    break;
                // Only .txt, .wav and .ttf files become assets in this stub; any other extension
                // gives null, whereas Unity also loads textures, prefabs, materials and other
                // asset types by the same path.
                default:
                    return null;
            }
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    // Public fields, as Unity's serializer writes them.
    public static class JsonUtility
    {
        /// <summary>
        /// With IncludeFields, System.Text.Json writes public fields but still also writes public
        /// properties and skips private fields marked SerializeField; Unity's JsonUtility writes
        /// public and SerializeField fields and no properties.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
