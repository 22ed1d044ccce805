// Stand-in for Unity's asset types (textures, sprites, clips, text, materials, shaders): data only, nothing decoded or drawn.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public class Texture : Object
    {
        internal Texture()
        {
        }

        public int width { get; internal set; } = 100;
        public int height { get; internal set; } = 100;
    }

    public class Texture2D : Texture
    {
        internal byte[] bytes;

        internal Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// textureFormat and mipChain are ignored here, whereas a Unity texture keeps the format it
        /// was made with and a mip chain when one is asked for.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        // No pixels are kept, so reading and applying them change nothing.
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        // Keeps the encoded bytes; the size comes from the PNG IHDR chunk or the JPEG SOF marker, else 100 x 100.
        internal static Texture2D FromBytes(byte[] data, string name)
        {
            Texture2D t = new Texture2D { name = name, bytes = data };
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                t.width = BigEndian(data, 16, 4);
                t.height = BigEndian(data, 20, 4);
            }
            else if (data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < data.Length)
                {
                    byte marker = data[i + 1];
                    if (data[i] != 0xFF || marker == 0xFF)
                    {
                        i++;
                    }
                    else if (marker == 0x01 || (marker >= 0xD0 && marker <= 0xD8))
                    {
                        i += 2;
                    }
                    else if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        t.height = BigEndian(data, i + 5, 2);
                        t.width = BigEndian(data, i + 7, 2);
                        break;
                    }
                    else
                    {
                        i += 2 + BigEndian(data, i + 2, 2);
                    }
                }
            }
            return t;
        }

        static int BigEndian(byte[] d, int at, int count)
        {
            int v = 0;
            for (int k = 0; k < count; k++)
            {
                v = (v << 8) | d[at + k];
            }
            return v;
        }
    }

    public class RenderTexture : Texture
    {
        internal RenderTexture()
        {
        }

        /// <summary>
        /// depth is dropped in this stub; Unity's RenderTexture keeps its depth buffer size.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public static RenderTexture active { get; set; }

        /// <summary>
        /// Each call makes a new texture here, where Unity may hand back a pooled temporary texture
        /// made earlier with matching settings.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            return new RenderTexture(width, height, depthBuffer);
        }

        /// <summary>
        /// Nothing is released in this stub; Unity returns the texture to its pool of temporary
        /// textures.
        /// </summary>
        public static void ReleaseTemporary(RenderTexture temp)
        {
        }
    }

    public class Sprite : Object
    {
        // A blank sprite: the whole of a blank 100 x 100 texture, pivot in the middle.
        internal Sprite() : this(new Texture2D(), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100)
        {
        }

        Sprite(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            this.texture = texture;
            this.rect = rect;
            this.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            this.pixelsPerUnit = pixelsPerUnit;
            name = texture == null ? "" : texture.name;
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        // pivot is given as a fraction of the rect, as in Unity; the sprite takes the texture's name.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
        {
            return new Sprite(texture, rect, pivot, pixelsPerUnit);
        }
    }

    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13,
        OGGVORBIS = 14,
        WAV = 20
    }

    public class AudioClip : Object
    {
        internal byte[] bytes;

        internal AudioClip()
        {
        }

        public float length { get; private set; } = 1;

        // Keeps the encoded bytes; a WAV's length comes from its header, other kinds count as 1 s.
        internal static AudioClip FromBytes(byte[] data, string name)
        {
            AudioClip c = new AudioClip { name = name, bytes = data };
            if (data.Length >= 12 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF" && Encoding.ASCII.GetString(data, 8, 4) == "WAVE")
            {
                int byteRate = 0;
                for (long i = 12; i + 8 <= data.Length; i += 8 + (long)BitConverter.ToUInt32(data, (int)i + 4))
                {
                    string id = Encoding.ASCII.GetString(data, (int)i, 4);
                    if (id == "fmt " && i + 20 <= data.Length)
                    {
                        byteRate = BitConverter.ToInt32(data, (int)i + 16);
                    }
                    else if (id == "data" && byteRate > 0)
                    {
                        c.length = (float)BitConverter.ToUInt32(data, (int)i + 4) / byteRate;
                        break;
                    }
                }
            }
            return c;
        }
    }

    public class TextAsset : Object
    {
        internal TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            bytes = Encoding.UTF8.GetBytes(text);
        }

        public byte[] bytes { get; private set; }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); }
        }

        internal static TextAsset FromBytes(byte[] data, string name)
        {
            return new TextAsset { name = name, bytes = data };
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        internal static readonly Dictionary<string, float> globalFloats = new Dictionary<string, float>();

        internal Shader()
        {
        }

        // The same shader object for the same name.
        public static Shader Find(string name)
        {
            Shader s;
            // A name with no matching shader still gives a new shader here, unlike Unity, whose
            // Find returns null.
            if (!shaders.TryGetValue(name, out s))
            {
                s = new Shader { name = name };
                shaders[name] = s;
            }
            return s;
        }

        public static void SetGlobalFloat(string name, float value)
        {
            globalFloats[name] = value;
        }
    }

    public class Material : Object
    {
        internal Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

        internal Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = "";
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            mainTexture = source.mainTexture;
            color = source.color;
            textureOffsets = source.textureOffsets;
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;

        // Copy on write, so a material cloned member by member keeps its own offsets.
        public void SetTextureOffset(string name, Vector2 value)
        {
            textureOffsets = new Dictionary<string, Vector2>(textureOffsets) { [name] = value };
        }
    }
}
