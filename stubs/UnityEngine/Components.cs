// Stand-in for Unity's built-in components and assets: ParticleSystem, Animator, AudioClip,
// AudioSource, Light, SpriteRenderer, Sprite and Texture2D (with a real PNG encoder).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying => playing;
        public bool isStopped => !playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;

        // While playing, particles fall onto the nearest enabled 3D box below whose x span holds x.
        internal void Hit()
        {
            if (!playing) return;
            var p = transform.position;
            BoxCollider best = null;
            foreach (var b in Host.components.OfType<BoxCollider>().ToList())
            {
                if (!b.Live) continue;
                var (min, max) = b.Box;
                float y = (min.y + max.y) / 2;
                if (p.x < min.x || p.x > max.x || y >= p.y) continue;
                if (best == null || y > (best.Box.min.y + best.Box.max.y) / 2) best = b;
            }
            // Only the particle system's object gets OnParticleCollision here, with the box's
            // object as its argument; Unity also sends it to the collider that was hit.
            if (best != null) Host.Send(gameObject, "OnParticleCollision", best.gameObject);
        }
    }

    // In place of a clip asset it holds the clip's length and the name of the end event.
    public class Animator : Component
    {
        public bool enabled = true;
        public float speed = 1f;
        public float clipLength = 1f;
        public string clipEndEvent;
        float time;
        bool running, ended;

        /// <summary>
        /// The trigger name is ignored: any trigger starts the one clip, and once that clip has
        /// ended no trigger runs it again, unlike Unity's state machine.
        /// </summary>
        public void SetTrigger(string name) { if (!ended) running = true; }

        internal void Tick(float dt)
        {
            if (!enabled || !running || ended) return;
            time += dt * speed;
            if (time < clipLength) return;
            ended = true;
            if (!string.IsNullOrEmpty(clipEndEvent)) gameObject.SendMessage(clipEndEvent);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f, pitch = 1f;
        bool playing;
        float startedAt;

        /// <summary>
        /// Pitch is not applied here, so a clip that does not loop counts as playing for exactly
        /// clip.length seconds; in Unity a pitch of 2 ends it in half that time.
        /// </summary>
        public bool isPlaying => playing && clip != null && (loop || Time.time - startedAt < clip.length);

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            startedAt = Time.time;
            Host.Out.WriteLine("[sound] " + clip.name);
        }

        public void Stop() => playing = false;
    }

    public class Light : Component
    {
        public float intensity = 1f;
    }

    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = Vector2.one;
        public SpriteMaskInteraction maskInteraction;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }
        /// <summary>
        /// The pivot passed to Create is dropped, so the bounds here always centre on the origin;
        /// in Unity the pivot shifts their centre.
        /// </summary>
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
            new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = "" };
    }

    public class Texture2D : Object
    {
        Color[] pixels;
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        public void Apply() { }

        // With no renderer the screen is blank: the rect reads as opaque black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                    pixels[(destY + y) * width + destX + x] = Color.black;
        }

        // RGBA, 8 bits a channel, rows from the top as PNG wants them.
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[y * width + x];
                    foreach (var v in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Math.Round(Mathf.Clamp01(v) * 255));
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8; header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4];
            BigEndian(len, 0, data.Length);
            s.Write(len);
            var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(body);
            var crc = new byte[4];
            BigEndian(crc, 0, (int)Crc32(body));
            s.Write(crc);
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }
}
