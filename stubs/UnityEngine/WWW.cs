// Stand-in for the engine's downloads (UnityEngine.WWW, AssetBundle, Caching): really fetches a
// URL over HTTP or a file path off the frame loop; a bundle is a text file whose first line names
// its main asset, checked against the CRC-32 given; as in the engine, a bundle whose files are
// already loaded can't be loaded again until it is unloaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public readonly string url;
        internal readonly Task task;
        internal byte[] data = new byte[0];
        internal string failure;
        private readonly float readyAt;
        private readonly bool bundle;
        private readonly uint crc;
        private AssetBundle loaded;

        public WWW(string url) : this(url, false, 0) { }

        private WWW(string url, bool bundle, uint crc)
        {
            this.url = Host.Resolve(url);
            this.bundle = bundle;
            this.crc = crc;
            readyAt = Time.time + Host.RequestSeconds;
            Host.Log("request " + this.url);
            task = Task.Run(Fetch);
            Host.requests.Add(this);
        }

        /// <summary>
        /// The version is ignored and nothing is cached, so every call downloads again, unlike
        /// Unity, which reuses a cached copy of the same version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, true, 0); }

        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url, true, crc); }

        public bool isDone { get { return task.IsCompleted && Time.time >= readyAt; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone ? data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public AssetBundle assetBundle
        {
            get
            {
                if (loaded == null && bundle && isDone && failure == null)
                {
                    if (AssetBundle.open.Contains(url)) Host.Log("the AssetBundle " + url + " can't be loaded because another AssetBundle with the same files is already loaded");
                    else loaded = new AssetBundle(text, url);
                }
                return loaded;
            }
        }

        public void Dispose() { data = new byte[0]; }

        private async Task Fetch()
        {
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    using (HttpResponseMessage reply = await client.GetAsync(url))
                    {
                        data = await reply.Content.ReadAsByteArrayAsync();
                        if (!reply.IsSuccessStatusCode) failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
                    }
                }
                else
                {
                    string path = url.StartsWith("file://") ? url.Substring(7) : url;
                    data = File.ReadAllBytes(path);
                }
                if (failure == null && bundle && crc != 0 && Crc32(data) != crc) failure = "CRC Mismatch";
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        internal static uint Crc32(byte[] buffer)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in buffer)
            {
                c ^= b;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? (c >> 1) ^ 0xEDB88320 : c >> 1;
            }
            return ~c;
        }
    }

    public class AssetBundle : Object
    {
        internal static readonly HashSet<string> open = new HashSet<string>();
        public readonly Object mainAsset;
        private readonly string url;

        internal AssetBundle(string content, string url)
        {
            string first = content.Split('\n')[0].Trim();
            mainAsset = Host.Prefab(new GameObject(first.Length > 0 ? first : "Asset"));
            this.url = url;
            open.Add(url);
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            // The flag is ignored: mainAsset is not destroyed even when it is true, whereas Unity
            // destroys the bundle's loaded objects in that case.
            open.Remove(url);
            destroyed = true;
        }
    }

    public static class Caching
    {
        /// <summary>
        /// Clears nothing and always reports success.
        /// </summary>
        public static bool CleanCache() { return true; }
    }
}
