// Stand-in for Unity (the engine is not here): WWW.LoadFromCacheOrDownload and AssetBundle read
// plain files. A file:// URL (what the patch server stand-in hands out) names a local file; other
// URLs cannot be reached here. A bundle file holds its objects and text assets in the scene text
// format (SceneFile.cs). The download takes a few frames; a missing file gives www.error, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using UnityStandIn;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        const int Frames = 3;
        readonly int m_StartFrame;
        readonly string m_Path;
        AssetBundle m_Bundle;

        public WWW(string url)
        {
            this.url = url;
            m_StartFrame = Time.frameCount;
            if (url.StartsWith("file://")) m_Path = FindFile(Uri.UnescapeDataString(url.Substring("file://".Length)));
            if (m_Path == null) error = "Cannot resolve destination host: " + url;
            else if (!File.Exists(m_Path)) error = "Cannot load file " + m_Path + " (404 Not Found)";
        }

        /// <summary>The platform the stand-in reports is Windows, whose file names ignore case.</summary>
        static string FindFile(string path)
        {
            if (File.Exists(path)) return path;
            string dir = Path.GetDirectoryName(path);
            if (!Directory.Exists(dir)) return path;
            foreach (string f in Directory.GetFiles(dir))
                if (string.Equals(Path.GetFileName(f), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) return f;
            return path;
        }

        /// <summary>
        /// The version is ignored and nothing is cached: each call reads the file anew, unlike
        /// Unity, which keeps downloaded bundles in its cache by version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return error != null || Time.frameCount - m_StartFrame >= Frames; } }
        public float progress { get { return isDone ? 1f : (float)(Time.frameCount - m_StartFrame) / Frames; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string text { get { return error == null && isDone ? File.ReadAllText(m_Path) : string.Empty; } }

        public AssetBundle assetBundle
        {
            get
            {
                if (error != null || !isDone) return null;
                if (m_Bundle == null) m_Bundle = new AssetBundle(m_Path);
                return m_Bundle;
            }
        }

        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        readonly string m_Path;
        List<GameObject> m_Roots;

        internal AssetBundle(string path)
        {
            m_Path = path;
            name = Path.GetFileNameWithoutExtension(path);
        }

        public Object LoadAsset(string assetName, Type type)
        {
            if (type == typeof(TextAsset))
            {
                string text = SceneFile.Text(m_Path, assetName);
                return text == null ? null : new TextAsset(text) { name = assetName };
            }
            if (m_Roots == null) m_Roots = SceneFile.Load(m_Path, true);
            foreach (GameObject go in m_Roots)
                if (string.Equals(go.name, assetName, StringComparison.OrdinalIgnoreCase) && type.IsInstanceOfType(go)) return go;
            return null;
        }

        public AssetBundleRequest LoadAssetAsync(string assetName, Type type)
        {
            return new AssetBundleRequest(LoadAsset(assetName, type));
        }

        /// <summary>
        /// Frees nothing and destroys no loaded object even when asked to, unlike Unity.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object m_Asset;
        readonly int m_StartFrame;

        internal AssetBundleRequest(Object asset)
        {
            m_Asset = asset;
            m_StartFrame = Time.frameCount;
        }

        /// <summary>
        /// Gives null until the frame after the request, unlike Unity, where reading asset early
        /// waits for the load to finish.
        /// </summary>
        public Object asset { get { return isDone ? m_Asset : null; } }
        public override bool isDone { get { return Time.frameCount > m_StartFrame; } }
        public override float progress { get { return isDone ? 1f : 0f; } }
    }

    public static class Caching
    {
        public static bool ready { get { return true; } }
        /// <summary>
        /// Deletes nothing, unlike Unity, which clears its cache of downloaded bundles.
        /// </summary>
        public static bool CleanCache() { return true; }
    }
}
