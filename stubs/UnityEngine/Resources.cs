// Stand-in for UnityEngine.Resources: assets from the Resources folder beside the program. A
// prefab (.prefab, JSON) gives a GameObject asset or one of its root's components; .json and .txt
// give a TextAsset, .png a Sprite or Texture, .wav an AudioClip, .mat a Material. A missing file
// gives null. Each asset is loaded once and reused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            // The file is read synchronously during this call, so asset is already set when the
            // request is made, while Unity loads the asset in the background.
            return new ResourceRequest(Load<T>(path));
        }

        private static Object Load(string path, Type type)
        {
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = Load<GameObject>(path);
                return prefab == null ? null : prefab.GetComponent(type);
            }
            string key = type.Name + ":" + path;
            if (loaded.TryGetValue(key, out Object cached))
            {
                return cached;
            }
            Object asset = Read(path, type);
            if (asset != null)
            {
                loaded[key] = asset;
            }
            return asset;
        }

        private static string Find(string path, params string[] extensions)
        {
            foreach (string extension in extensions)
            {
                string file = Path.Combine(Root, path + extension);
                if (File.Exists(file))
                {
                    return file;
                }
            }
            return null;
        }

        private static Object Read(string path, Type type)
        {
            string name = Path.GetFileName(path);
            Object asset = null;
            if (type == typeof(GameObject))
            {
                string file = Find(path, ".prefab");
                if (file != null)
                {
                    asset = PrefabLoader.LoadAsset(File.ReadAllText(file));
                }
            }
            else if (type == typeof(TextAsset))
            {
                string file = Find(path, ".json", ".txt");
                if (file != null)
                {
                    asset = new TextAsset(File.ReadAllText(file));
                }
            }
            else if (type == typeof(Sprite) || type == typeof(Texture))
            {
                // Only the file's existence is checked, so the Sprite or Texture returned holds no
                // pixels, unlike Unity, which imports the image data.
                if (Find(path, ".png") != null)
                {
                    asset = type == typeof(Sprite) ? (Object)new Sprite() : new Texture();
                }
            }
            else if (type == typeof(AudioClip))
            {
                // Only the file's existence is checked, so this AudioClip carries no samples,
                // unlike Unity's clip, which holds the audio data.
                if (Find(path, ".wav") != null)
                {
                    asset = new AudioClip();
                }
            }
            else if (type == typeof(Material))
            {
                // The .mat file is parsed as JSON and only its color is taken, while a Unity
                // material also carries its shader and other properties.
                string file = Find(path, ".mat");
                if (file != null)
                {
                    Material material = new Material(name);
                    using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                    {
                        if (doc.RootElement.TryGetProperty("color", out JsonElement c))
                        {
                            material.color = (Color)PrefabLoader.Convert(c, typeof(Color));
                        }
                    }
                    asset = material;
                }
            }
            if (asset != null)
            {
                asset.name = name;
            }
            return asset;
        }
    }
}
