// Stand-in for Unity (the engine is not here): Resources.Load reads plain files under
// <assets>/Resources: "<path>.prefab" (the scene text format) gives a prefab GameObject, a
// .csv/.txt/.bytes/.json file gives a TextAsset, and a missing sprite or texture is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using UnityStandIn;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string m_Text;
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) { m_Text = text ?? string.Empty; }
        public string text { get { return m_Text; } }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(m_Text); } }
        public override string ToString() { return m_Text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly string[] s_TextExtensions = { ".txt", ".csv", ".bytes", ".json", ".xml" };

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            string key = path + "|" + type.FullName;
            if (s_Cache.TryGetValue(key, out Object cached) && cached) return cached;
            Object result = Read(path, type);
            if (result != null) s_Cache[key] = result;
            return result;
        }

        static Object Read(string path, Type type)
        {
            string basePath = Path.Combine(Engine.AssetsRoot, "Resources", path);
            if ((type == typeof(Object) || type == typeof(GameObject)) && File.Exists(basePath + ".prefab"))
            {
                List<GameObject> roots = SceneFile.Load(basePath + ".prefab", true);
                return roots.Count > 0 ? roots[0] : null;
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                foreach (string ext in s_TextExtensions)
                    if (File.Exists(basePath + ext))
                        return new TextAsset(File.ReadAllText(basePath + ext)) { name = Path.GetFileName(path) };
            }
            // A sprite, texture or other constructible type with no file behind it comes back as a
            // new blank object named after the path, unlike Unity, where Resources.Load gives null
            // for a missing asset.
            if (type != typeof(Object) && type != typeof(GameObject) && type != typeof(TextAsset)
                && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                Object placeholder = (Object)Activator.CreateInstance(type);
                placeholder.name = Path.GetFileName(path);
                return placeholder;
            }
            return null;
        }
    }
}
