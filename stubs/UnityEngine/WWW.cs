// Stand-in for the Unity engine: WWW, which really reads file:// and http:// addresses in the
// background (a bare path is read as a file).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        Task<byte[]> m_Task;
        AssetBundle m_Bundle;

        public ThreadPriority threadPriority;

        public WWW(string url)
        {
            this.url = url;
            m_Task = Fetch(url);
        }

        static Task<byte[]> Fetch(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                return Task.Run(async () =>
                {
                    using (HttpResponseMessage response = await s_Http.GetAsync(url))
                    {
                        if (!response.IsSuccessStatusCode)
                            throw new IOException((int)response.StatusCode + " " + response.ReasonPhrase);
                        return await response.Content.ReadAsByteArrayAsync();
                    }
                });
            }
            string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
            return Task.Run(() => File.ReadAllBytes(path));
        }

        public string url { get; private set; }

        public bool isDone { get { return m_Task.IsCompleted; } }

        /// <summary>
        /// Only 0 or 1 in this stub, unlike Unity, which reports the fraction downloaded so far.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }

        // null while loading or after a success, as in Unity.
        public string error
        {
            get
            {
                if (!m_Task.IsCompleted || !m_Task.IsFaulted) return null;
                Exception e = m_Task.Exception.GetBaseException();
                return e.Message;
            }
        }

        public byte[] bytes
        {
            get { return isDone && !m_Task.IsFaulted ? m_Task.Result : new byte[0]; }
        }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && isDone && error == null) m_Bundle = AssetBundle.FromText(text);
                return m_Bundle;
            }
        }

        public Texture2D texture
        {
            // A new empty texture named after the URL on every read, unlike Unity, which decodes
            // the downloaded image.
            get { return new Texture2D { name = Path.GetFileNameWithoutExtension(url) }; }
        }

        /// <summary>
        /// Empty here, unlike Unity, which aborts the download and frees it.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
