using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace RMS
{
    /// <summary>
    /// Shared Direct3D helpers of the C-scan views: creates the device of a control and draws
    /// lines, rectangles and text on it in screen coordinates.
    /// </summary>
    public class DirectXCommon
    {
        public enum LineType { Solid, Dashed }

        #region Variables
        private PresentParameters presentParams;
        private Control presentControl;
        private CustomVertex.TransformedColored[] lineVertices = new CustomVertex.TransformedColored[2];
        private CustomVertex.TransformedColored[] rectangleVertices = new CustomVertex.TransformedColored[4];
        private Bitmap measureBitmap = new Bitmap(1, 1);
        private const float DashLength = 4;

        /// <summary>
        /// Set while the device is lost (between its DeviceLost and DeviceReset events); nothing is
        /// drawn meanwhile.
        /// </summary>
        public bool DeviceLostFlag = false;
        #endregion

        #region Device
        /// <summary>
        /// Creates the device that draws on the control, sized to it, and follows its lost and
        /// reset events.
        /// </summary>
        public void InitializeDirectX(ref Control control, ref Device device)
        {
            presentControl = control;
            Invoker_PresentParameters();
            SetupPresentParameters();
            device = new Device(0, DeviceType.Hardware, control, CreateFlags.SoftwareVertexProcessing, presentParams);
            device.DeviceLost += (sender, e) => DeviceLostFlag = true;
            device.DeviceReset += (sender, e) => DeviceLostFlag = false;
            DeviceLostFlag = false;
        }

        /// <summary>
        /// Makes new present parameters for the next device.
        /// </summary>
        public void Invoker_PresentParameters()
        {
            presentParams = new PresentParameters();
        }

        /// <summary>
        /// A windowed, discarding swap chain the size of the control.
        /// </summary>
        public void SetupPresentParameters()
        {
            presentParams.Windowed = true;
            presentParams.SwapEffect = SwapEffect.Discard;
            presentParams.EnableAutoDepthStencil = true;
            presentParams.AutoDepthStencilFormat = DepthFormat.D16;
            if (presentControl != null)
            {
                presentParams.BackBufferWidth = presentControl.Width;
                presentParams.BackBufferHeight = presentControl.Height;
            }
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Draws the line between the first two points; a dashed line is drawn as dashes of
        /// DashLength pixels with gaps of the same length.
        /// </summary>
        public void DrawLine(ref Device device, ref Vector2[] points, ref Color colour, float width, LineType type)
        {
            float dx = points[1].X - points[0].X;
            float dy = points[1].Y - points[0].Y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            float step = (type == LineType.Dashed && length > 0) ? DashLength / length : 1;
            for (float t = 0; t < 1; t += 2 * step)
            {
                SetVertex(ref lineVertices[0], points[0].X + dx * t, points[0].Y + dy * t, colour);
                SetVertex(ref lineVertices[1], points[0].X + dx * Math.Min(1, t + step), points[0].Y + dy * Math.Min(1, t + step), colour);
                device.DrawUserPrimitives(PrimitiveType.LineList, 1, lineVertices);
            }
        }

        public void DrawRectangle(ref Device device, RectangleF rectangle, Color colour, int width, LineType type)
        {
            Vector2[] side = new Vector2[2];
            PointF[] corners = { rectangle.Location, new PointF(rectangle.Right, rectangle.Top), new PointF(rectangle.Right, rectangle.Bottom), new PointF(rectangle.Left, rectangle.Bottom) };
            for (int i = 0; i < 4; i++)
            {
                side[0] = new Vector2(corners[i].X, corners[i].Y);
                side[1] = new Vector2(corners[(i + 1) % 4].X, corners[(i + 1) % 4].Y);
                DrawLine(ref device, ref side, ref colour, width, type);
            }
        }

        /// <summary>
        /// Fills the rectangle (clipped to the control) with the colour.
        /// </summary>
        public void FillRectangle_PS(ref Device device, Control control, RectangleF rectangle, Color colour)
        {
            rectangle.Intersect(new RectangleF(0, 0, control.Width, control.Height));
            SetVertex(ref rectangleVertices[0], rectangle.Left, rectangle.Top, colour);
            SetVertex(ref rectangleVertices[1], rectangle.Right, rectangle.Top, colour);
            SetVertex(ref rectangleVertices[2], rectangle.Left, rectangle.Bottom, colour);
            SetVertex(ref rectangleVertices[3], rectangle.Right, rectangle.Bottom, colour);
            device.VertexFormat = CustomVertex.TransformedColored.Format;
            device.DrawUserPrimitives(PrimitiveType.TriangleStrip, 2, rectangleVertices);
            device.VertexFormat = CustomVertex.TransformedTextured.Format;
        }

        private void SetVertex(ref CustomVertex.TransformedColored vertex, float x, float y, Color colour)
        {
            vertex.X = x;
            vertex.Y = y;
            vertex.Z = 0;
            vertex.Rhw = 1;
            vertex.Color = colour.ToArgb();
        }

        /// <summary>
        /// The size that the text takes in the font.
        /// </summary>
        public SizeF MeasureString(string text, System.Drawing.Font font)
        {
            lock (measureBitmap)
            {
                using (Graphics g = Graphics.FromImage(measureBitmap))
                {
                    return g.MeasureString(text, font);
                }
            }
        }

        /// <summary>
        /// Draws the text with its top left corner at (x, y), or centred on it.
        /// </summary>
        public void Text2D(int x, int y, string text, Color colour, Microsoft.DirectX.Direct3D.Font font, Control control, bool centred)
        {
            Rectangle area = new Rectangle(x, y, control.Width - x, control.Height - y);
            if (centred)
            {
                area = new Rectangle(x - control.Width, y, 2 * control.Width, control.Height - y);
            }
            font.DrawText(null, text, area, centred ? DrawTextFormat.Center | DrawTextFormat.NoClip : DrawTextFormat.Left | DrawTextFormat.NoClip, colour);
        }
        #endregion
    }
}
