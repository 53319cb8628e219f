// Stand-in for Unity (UnityEngine): nothing is drawn.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object => (T)original.MemberwiseClone();
    }

    public struct Color
    {
        public static Color white;
    }

    public class Texture : Object { }
    public class Mesh : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        /// <summary>
        /// Setters store nothing and GetTexture always gives null, unlike Unity, where set values
        /// can be read back.
        /// </summary>
        public void SetColor(string name, Color value) { }
        public void SetFloat(string name, float value) { }
        public void SetTexture(string name, Texture value) { }
        public Texture GetTexture(string name) => null;
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component { }
    public class Renderer : Component { }

    public class GameObject : Object
    {
        public List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        /// <summary>
        /// Searches only this object's own list and ignores includeInactive, unlike Unity, which
        /// also searches children.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class AssetBundle
    {
        private string[] assetNames;

        public static AssetBundle LoadFromStream(Stream stream) => new AssetBundle { assetNames = new StreamReader(stream).ReadToEnd().Split('\n') };
        public T LoadAsset<T>(string name) where T : Object, new() => assetNames.Contains(name) ? new T { name = name } : null;
    }

    public static class Resources
    {
        public static Dictionary<string, Object> objects = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => (T)objects[path];
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On
    }
}
