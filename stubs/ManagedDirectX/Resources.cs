// Stand-in for Managed DirectX 1.1, namespace Microsoft.DirectX.Direct3D: textures, surfaces, vertex
// buffers, render-to-surface and the surface loader. Textures and surfaces hold real pixel memory,
// 4 bytes a texel (A8R8G8B8 or R32F), that LockRectangle hands out and SurfaceLoader.Save writes out.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Microsoft.DirectX.Direct3D
{
    public enum ImageFileFormat { Bmp = 0, Jpg = 1, Png = 3 }

    public struct SurfaceDescription
    {
        public int Width;
        public int Height;
        public Format Format;
    }

    /// <summary>A resource with pixel memory of Width x Height 32-bit texels, pinned while locked.</summary>
    public abstract class BaseTexture : IDisposable
    {
        internal int[] m_Pixels;
        private GCHandle m_Pin;
        private readonly SurfaceDescription m_Description;

        internal BaseTexture(int width, int height, Format format) : this(width, height, format, new int[width * height])
        {
        }

        internal BaseTexture(int width, int height, Format format, int[] pixels)
        {
            m_Description = new SurfaceDescription { Width = width, Height = height, Format = format };
            m_Pixels = pixels;
        }

        public bool Disposed { get; private set; }

        internal SurfaceDescription Description
        {
            get { return m_Description; }
        }

        internal IntPtr Pin()
        {
            if (Disposed) { throw new ObjectDisposedException(GetType().Name); }
            if (!m_Pin.IsAllocated) { m_Pin = GCHandle.Alloc(m_Pixels, GCHandleType.Pinned); }
            return m_Pin.AddrOfPinnedObject();
        }

        internal void Unpin()
        {
            if (m_Pin.IsAllocated) { m_Pin.Free(); }
        }

        internal void Fill(int argb)
        {
            for (int i = 0; i < m_Pixels.Length; i++) { m_Pixels[i] = argb; }
        }

        public void Dispose()
        {
            Unpin();
            Disposed = true;
        }
    }

    /// <summary>A texture (one level is kept, whatever the level count asked for).</summary>
    public class Texture : BaseTexture
    {
        private Array m_LockedArray;

        public Texture(Device device, int width, int height, int numLevels, Usage usage, Format format, Pool pool)
            : base(width, height, format)
        {
        }

        /// <summary>An A8R8G8B8 texture holding the bitmap's pixels.</summary>
        public Texture(Device device, Bitmap image, Usage usage, Pool pool)
            : base(image.Width, image.Height, Format.A8R8G8B8)
        {
            BitmapData bits = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < image.Height; y++)
            {
                Marshal.Copy(bits.Scan0 + y * bits.Stride, m_Pixels, y * image.Width, image.Width);
            }
            image.UnlockBits(bits);
        }

        public SurfaceDescription GetLevelDescription(int level)
        {
            return Description;
        }

        /// <summary>Locks level 0 and returns its memory; pitch is the length of a row in bytes.</summary>
        public GraphicsStream LockRectangle(int level, LockFlags flags, out int pitch)
        {
            pitch = Description.Width * 4;
            return new GraphicsStream(Pin());
        }

        /// <summary>Locks level 0 as an array of the given element type and ranks; UnlockRectangle writes it back.</summary>
        public Array LockRectangle(Type typeLock, int level, LockFlags flags, params int[] ranks)
        {
            m_LockedArray = Array.CreateInstance(typeLock, ranks);
            Buffer.BlockCopy(m_Pixels, 0, m_LockedArray, 0, Math.Min(Buffer.ByteLength(m_LockedArray), m_Pixels.Length * 4));
            return m_LockedArray;
        }

        public void UnlockRectangle(int level)
        {
            if (m_LockedArray != null)
            {
                Buffer.BlockCopy(m_LockedArray, 0, m_Pixels, 0, Math.Min(Buffer.ByteLength(m_LockedArray), m_Pixels.Length * 4));
                m_LockedArray = null;
            }
            Unpin();
        }
    }

    /// <summary>A surface: a back buffer, an off-screen plain surface or a render target.</summary>
    public class Surface : BaseTexture
    {
        internal Surface(int width, int height, Format format) : base(width, height, format)
        {
        }

        /// <summary>A further reference to a surface's pixels: disposing it leaves the surface in use.</summary>
        internal Surface(Surface surface) : base(surface.Description.Width, surface.Description.Height, surface.Description.Format, surface.m_Pixels)
        {
        }
    }

    /// <summary>Renders a scene into a surface: between BeginScene and EndScene the device draws into it.</summary>
    public class RenderToSurface : IDisposable
    {
        private readonly Device m_Device;

        public RenderToSurface(Device device, int width, int height, Format format, bool depthStencil, DepthFormat depthStencilFormat)
        {
            m_Device = device;
        }

        public void BeginScene(Surface renderSurface)
        {
            m_Device.CurrentRenderTarget = renderSurface;
        }

        public void EndScene(Filter mipFilter)
        {
            m_Device.CurrentRenderTarget = null;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A vertex buffer: keeps a copy of the vertices set into it.</summary>
    public class VertexBuffer : IDisposable
    {
        private Array m_Vertices;

        public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool)
        {
            m_Vertices = Array.CreateInstance(typeVertexType, numVerts);
        }

        public void SetData(object data, int lockAtOffset, LockFlags flags)
        {
            Array source = (Array)data;
            Array.Copy(source, 0, m_Vertices, lockAtOffset, Math.Min(source.Length, m_Vertices.Length - lockAtOffset));
        }

        public void Dispose()
        {
            m_Vertices = null;
        }
    }

    /// <summary>Writes surfaces to image files.</summary>
    public static class SurfaceLoader
    {
        public static void Save(string destFile, ImageFileFormat destFormat, Surface srcSurface)
        {
            SurfaceDescription d = srcSurface.Description;
            using (Bitmap bmp = new Bitmap(d.Width, d.Height, PixelFormat.Format32bppArgb))
            {
                BitmapData bits = bmp.LockBits(new Rectangle(0, 0, d.Width, d.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < d.Height; y++)
                {
                    Marshal.Copy(srcSurface.m_Pixels, y * d.Width, bits.Scan0 + y * bits.Stride, d.Width);
                }
                bmp.UnlockBits(bits);
                ImageFormat format = destFormat == ImageFileFormat.Jpg ? ImageFormat.Jpeg : destFormat == ImageFileFormat.Png ? ImageFormat.Png : ImageFormat.Bmp;
                bmp.Save(destFile, format);
            }
        }
    }
}
