// Stand-in for the Unity engine (not Unity's code): downloads, audio and renderers. Nothing is
// heard or drawn: AudioSource.Play prints which clip plays, the stand-in speaker.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    /// <summary>Fetches http(s) through HttpClient and file:// from disk; error is set when that fails.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly byte[] bytes;
        readonly string url;
        public readonly string error;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                var uri = new Uri(url);
                bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public AudioClip audioClip { get { return new AudioClip { name = Path.GetFileName(url), bytes = bytes }; } }

        public void Dispose() { }
    }

    public class AudioClip : Object
    {
        internal byte[] bytes;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("(plays " + clip.name + ", " + clip.bytes.Length + " bytes)");
        }
    }

    public class Material
    {
        public int renderQueue;
    }

    public class Renderer : Component
    {
        public readonly Material material = new Material();
    }
}
