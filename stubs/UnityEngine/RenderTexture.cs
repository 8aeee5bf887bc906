// Part of the plain stand-in for Unity's engine API: RenderTexture (its settings, the temporary pool and the active
// target; no pixels).
using System.Collections.Generic;

namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        static readonly List<RenderTexture> s_Released = new List<RenderTexture>();
        static RenderTexture s_Active;

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool isPowerOfTwo { get; set; }
        public bool isCubemap { get; set; }
        public bool useMipMap { get; set; }
        internal RenderTextureReadWrite m_ReadWrite;
        bool m_Created;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        // The render target of the last draw (Graphics.Blit sets it to its destination; null is the screen).
        public static RenderTexture active
        {
            get => s_Active;
            set => s_Active = value;
        }

        public bool Create() => m_Created = true;
        public bool IsCreated() => m_Created;

        public static RenderTexture GetTemporary(int width, int height) => GetTemporary(width, height, 0);

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
            => GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default, RenderTextureReadWrite.Default);

        // Hands back a released temporary with the same settings if there is one, else a new one.
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            foreach (RenderTexture released in s_Released)
            {
                if (released.width == width && released.height == height && released.depth == depthBuffer && released.format == format && released.m_ReadWrite == readWrite)
                {
                    s_Released.Remove(released);
                    return released;
                }
            }
            RenderTexture texture = new RenderTexture(width, height, depthBuffer, format) { m_ReadWrite = readWrite };
            texture.Create();
            return texture;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp && !s_Released.Contains(temp)) s_Released.Add(temp);
        }

        internal static void ResetTemporaries()
        {
            s_Released.Clear();
            s_Active = null;
        }
    }
}
