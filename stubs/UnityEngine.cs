// A plain stand-in for the Unity engine's UnityEngine and UnityEngine.UI, with only the members
// that the game's scripts and the example call, so that the scripts build and run in plain .NET.
// No frames are drawn: a coroutine runs to its end at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original)
        {
            // The copy keeps the original's name, whereas Unity appends "(Clone)". No Awake runs
            // on the copied behaviours, while Unity calls it for an active copy.
            return original.Clone();
        }

        // No scene is ever unloaded here, so every object already lasts across scenes.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.Find(c => c is T) as T;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Invoke(component, "Awake");
            return component;
        }

        // Calls the method of that name on every behaviour of this object, as the engine calls Start.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                Invoke(component, methodName);
            }
        }

        static void Invoke(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            // A method that no component has is skipped silently here, whereas Unity's SendMessage
            // by default logs an error when nothing receives it.
            method?.Invoke(component, null);
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    copy.components.Add(component.CloneFor(copy));
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Clone().transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CloneFor(GameObject copy)
        {
            // This is a shallow copy: a field pointing into the original hierarchy still points
            // there, where Unity's Instantiate redirects such references to the matching parts of
            // the copy.
            Component component = (Component)MemberwiseClone();
            component.gameObject = copy;
            return component;
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parent;
        public Vector3 localScale = Vector3.one;

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            parent.children.Insert(index, this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 one => new Vector3 { x = 1, y = 1, z = 1 };
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Keeps its values in PlayerPrefs.txt beside the program, written on every change.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            string[] pair = line.Split('=');
                            values[pair[0]] = int.Parse(pair[1]);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    // Finds an asset in the Resources folder beside the program by its path without the extension.
    public static class Resources
    {
        public static Object Load(string path, Type systemType)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string assetName = Path.GetFileName(path);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, assetName + ".*").Length == 0)
            {
                return null;
            }
            // Only the file's presence is checked, and the asset is a new empty instance named
            // after the path's last part, unlike Unity, which loads the asset's content.
            Object asset = (Object)Activator.CreateInstance(systemType);
            asset.name = assetName;
            return asset;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }
}

namespace UnityEngine.UI
{
    public class RawImage : MonoBehaviour
    {
        public Texture texture;
    }
}
