// Stand-in for Unity's Resources and AssetBundle: prefab builders the host registered, files under the
// build's Resources/ folder, else blank placeholders (DESIGN.md, "Scenes and prefabs are not written").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] texts = { ".txt", ".json", ".bytes", ".xml", ".csv" };
        static readonly string[] pictures = { ".png", ".jpg", ".jpeg" };
        static readonly string[] sounds = { ".mp3", ".wav", ".ogg" };
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            GameObject prefab = EngineHost.BuildPrefab(path);
            if (prefab != null)
            {
                return AsType(prefab, type);
            }
            string file = texts.Concat(pictures).Concat(sounds).Select(e => Path.Combine(Root, path + e)).FirstOrDefault(File.Exists);
            // An asset that is not found still yields a placeholder instead of null, unlike Unity,
            // which returns null for a path with no asset.
            return (file == null ? null : FromFile(file, type)) ?? Placeholder(path, type);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var found = new List<Object>();
            string dir = Path.Combine(Root, path);
            if (Directory.Exists(dir))
            {
                found.AddRange(Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).Select(f => FromFile(f, typeof(T))));
            }
            return found.OfType<T>().ToArray();
        }

        static Object AsType(GameObject prefab, Type type)
        {
            return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : type.IsInstanceOfType(prefab) ? prefab : null;
        }

        static Object FromFile(string file, Type type)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant(), name = Path.GetFileNameWithoutExtension(file);
            if (texts.Contains(ext) && type.IsAssignableFrom(typeof(TextAsset)))
            {
                return TextAsset.FromBytes(File.ReadAllBytes(file), name);
            }
            if (pictures.Contains(ext) && type == typeof(Sprite))
            {
                Texture2D tex = Texture2D.FromBytes(File.ReadAllBytes(file), name);
                return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            if (pictures.Contains(ext) && type.IsAssignableFrom(typeof(Texture2D)))
            {
                return Texture2D.FromBytes(File.ReadAllBytes(file), name);
            }
            if (sounds.Contains(ext) && type.IsAssignableFrom(typeof(AudioClip)))
            {
                return AudioClip.FromBytes(File.ReadAllBytes(file), name);
            }
            return null;
        }

        // A placeholder prefab for GameObject (or component) requests, else a blank asset of the asked type.
        internal static Object Placeholder(string path, Type type)
        {
            string name = path.Split('/').Last();
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                return AsType(EngineHost.NewPrefab(name), type);
            }
            return Blank(type, name);
        }

        internal static Object Blank(Type type, string name)
        {
            if (type.IsAbstract || type == typeof(Object) || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                return null;
            }
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }

    public class AssetBundle : Object
    {
        // The bundle format cannot be read: a bundle that exists on disk hands out placeholders.
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return new AssetBundle { name = Path.GetFileNameWithoutExtension(path) };
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var request = new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) };
            // The request is completed before it is returned, while Unity loads the bundle in the
            // background.
            request.Complete();
            return request;
        }

        /// <summary>
        /// Any name gives a placeholder, where Unity returns null for a name that is not in the
        /// bundle.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object { return (T)Resources.Placeholder(name, typeof(T)); }
        /// <summary>
        /// This always returns an empty array, unlike Unity, which returns every asset of that type
        /// in the bundle.
        /// </summary>
        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }
}
