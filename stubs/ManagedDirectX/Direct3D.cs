// Stand-in for Managed DirectX 1.1, namespace Microsoft.DirectX.Direct3D (Microsoft.DirectX.Direct3D.dll):
// the device, its state, the vertex types, enums and exceptions that the desktop program uses.
// A plain renderer: Clear fills the render target's memory; primitives and Present draw nothing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    #region Enums
    public enum DeviceType { Hardware = 1 }

    [Flags]
    public enum CreateFlags { SoftwareVertexProcessing = 0x20 }

    public enum SwapEffect { Discard = 1 }

    public enum Format { A8R8G8B8 = 21, R32F = 114 }

    public enum Pool { Default = 0, Managed = 1, Scratch = 3 }

    [Flags]
    public enum Usage { None = 0 }

    [Flags]
    public enum LockFlags { None = 0 }

    [Flags]
    public enum ClearFlags { Target = 1 }

    [Flags]
    public enum VertexFormats { Position = 0x2, Transformed = 0x4, Diffuse = 0x40, Texture1 = 0x100 }

    public enum PrimitiveType { LineList = 2, TriangleList = 4, TriangleStrip = 5, TriangleFan = 6 }

    public enum RenderStates { CullMode = 22 }

    public enum FillMode { Point = 1, WireFrame = 2, Solid = 3 }

    public enum TextureFilter { Anisotropic = 3 }

    public enum DepthFormat { Unknown = 0, D16 = 80 }

    public enum Filter { None = 1 }
    #endregion

    #region Exceptions
    /// <summary>Base of the graphics exceptions.</summary>
    public class GraphicsException : Exception
    {
        public GraphicsException() { }
        public GraphicsException(string message) : base(message) { }
    }

    public class DeviceLostException : GraphicsException { }

    public class DeviceNotResetException : GraphicsException { }

    /// <summary>Thrown by the Direct3DX helpers (effects) when they fail.</summary>
    public class Direct3DXException : GraphicsException
    {
        public Direct3DXException(string message) : base(message) { }
    }
    #endregion

    /// <summary>How the device presents: size of the back buffer and the swap behaviour.</summary>
    public class PresentParameters
    {
        public bool Windowed;
        public SwapEffect SwapEffect;
        public bool EnableAutoDepthStencil;
        public DepthFormat AutoDepthStencilFormat;
        public int BackBufferWidth;
        public int BackBufferHeight;
    }

    /// <summary>Filtering that the device supports; this renderer filters nothing anisotropically.</summary>
    public struct FilterCaps
    {
        public bool SupportsMinifyAnisotropic { get { return false; } }
        public bool SupportsMagnifyAnisotropic { get { return false; } }
    }

    public struct Caps
    {
        public FilterCaps TextureFilterCaps { get { return new FilterCaps(); } }
    }

    public class Transforms
    {
        public Matrix Projection;
        public Matrix View;
    }

    public class SamplerStateManager
    {
        public TextureFilter MinFilter;
        public TextureFilter MagFilter;
    }

    public class SamplerStateManagerCollection
    {
        private readonly SamplerStateManager[] m_Samplers = { new SamplerStateManager(), new SamplerStateManager(), new SamplerStateManager(), new SamplerStateManager() };

        public SamplerStateManager this[int index]
        {
            get { return m_Samplers[index]; }
        }
    }

    public class RenderStateManager
    {
        public bool ZBufferEnable;
        public bool Lighting;
        public bool AlphaBlendEnable;
        public FillMode FillMode = FillMode.Solid;
    }

    /// <summary>
    /// The rendering device of a window. Its back buffer follows the window's client size; a resize
    /// raises DeviceResizing and, unless cancelled, DeviceLost and DeviceReset around the new buffer.
    /// </summary>
    public class Device : IDisposable
    {
        private readonly Control m_Window;
        private Surface m_BackBuffer;
        private Surface m_RenderTarget;

        public event EventHandler DeviceLost;
        public event EventHandler DeviceReset;
        public event CancelEventHandler DeviceResizing;

        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
        {
            m_Window = renderWindow;
            PresentationParameters = presentationParameters.Length > 0 ? presentationParameters[0] : new PresentParameters();
            CreateBackBuffer();
            m_Window.Resize += Window_Resize;
        }

        public PresentParameters PresentationParameters { get; private set; }
        public Caps DeviceCaps { get { return new Caps(); } }
        public Transforms Transform { get; } = new Transforms();
        public SamplerStateManagerCollection SamplerState { get; } = new SamplerStateManagerCollection();
        public RenderStateManager RenderState { get; } = new RenderStateManager();
        public VertexFormats VertexFormat { get; set; }
        public bool Disposed { get; private set; }

        /// <summary>The surface that drawing goes to: the back buffer, or a RenderToSurface target.</summary>
        internal Surface CurrentRenderTarget
        {
            get { return m_RenderTarget; }
            set { m_RenderTarget = value ?? m_BackBuffer; }
        }

        private void CreateBackBuffer()
        {
            Size size = m_Window.ClientSize;
            // The back buffer always takes the window's client size, at least 1 by 1, and
            // overwrites any width and height passed in, while Direct3D uses the client size only
            // for zero sizes in windowed mode.
            PresentationParameters.BackBufferWidth = Math.Max(1, size.Width);
            PresentationParameters.BackBufferHeight = Math.Max(1, size.Height);
            if (m_BackBuffer != null) { m_BackBuffer.Dispose(); }
            m_BackBuffer = new Surface(PresentationParameters.BackBufferWidth, PresentationParameters.BackBufferHeight, Format.A8R8G8B8);
            m_RenderTarget = m_BackBuffer;
        }

        private void Window_Resize(object sender, EventArgs e)
        {
            if (Disposed) { return; }
            CancelEventArgs resizing = new CancelEventArgs();
            DeviceResizing?.Invoke(this, resizing);
            if (resizing.Cancel) { return; }
            DeviceLost?.Invoke(this, EventArgs.Empty);
            CreateBackBuffer();
            DeviceReset?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>True while the device can be drawn on.</summary>
        public bool CheckCooperativeLevel()
        {
            // This returns false only after disposal, so the device is never lost here; in
            // Direct3D it also gives false while the device is lost.
            return !Disposed;
        }

        public void EvictManagedResources() { }

        /// <summary>
        /// The state and value are ignored here, unlike Direct3D, which sets that render state on
        /// the device.
        /// </summary>
        public void SetRenderState(RenderStates state, int value) { }

        /// <summary>Fills the current render target with the colour.</summary>
        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil)
        {
            if ((flags & ClearFlags.Target) != 0) { m_RenderTarget.Fill(color.ToArgb()); }
        }

        public void BeginScene() { }

        public void EndScene() { }

        /// <summary>
        /// Nothing is shown here, unlike Direct3D, which puts the back buffer on the window.
        /// </summary>
        public void Present() { }

        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes) { }

        public void SetTexture(int stage, BaseTexture texture) { }

        /// <summary>
        /// Both draw calls draw nothing in this stub, so only Clear changes a render target's
        /// pixels; Direct3D rasterizes the primitives from the bound stream or the given array.
        /// </summary>
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }

        public void DrawUserPrimitives(PrimitiveType primitiveType, int primitiveCount, object vertexStreamZeroData) { }

        /// <summary>A new reference to the current render target, which the caller disposes.</summary>
        public Surface GetRenderTarget(int renderTargetIndex)
        {
            return new Surface(m_RenderTarget);
        }

        public Surface CreateOffscreenPlainSurface(int width, int height, Format format, Pool pool)
        {
            return new Surface(width, height, format);
        }

        public void Dispose()
        {
            if (Disposed) { return; }
            Disposed = true;
            m_Window.Resize -= Window_Resize;
            m_BackBuffer.Dispose();
        }
    }

    /// <summary>The vertex layouts of the fixed function pipeline.</summary>
    public struct CustomVertex
    {
        public struct TransformedTextured
        {
            public const VertexFormats Format = VertexFormats.Transformed | VertexFormats.Texture1;
            public float X, Y, Z, Rhw, Tu, Tv;
        }

        public struct TransformedColored
        {
            public const VertexFormats Format = VertexFormats.Transformed | VertexFormats.Diffuse;
            public float X, Y, Z, Rhw;
            public int Color;
        }

        public struct PositionColored
        {
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
            public float X, Y, Z;
            public int Color;

            public PositionColored(float x, float y, float z, int color)
            {
                X = x;
                Y = y;
                Z = z;
                Color = color;
            }
        }
    }
}
