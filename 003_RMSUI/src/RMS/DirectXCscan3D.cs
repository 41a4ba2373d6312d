using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using RMS_UI;

namespace RMS
{
    /// <summary>
    /// The 3-D view of the C-scan window: the bottom layer (and, when chosen, the top layer) of
    /// the scan as surfaces whose depth is the layer's value, drawn in the chosen primitive layout,
    /// with the sides, the datum and the selected 3-D area around them. Units are mm.
    /// </summary>
    public class DirectXCscan3D
    {
        #region Variables
        private Device d3dDevice = null;
        private Control currentControl;
        private DirectXCommon CommonDirectX = new DirectXCommon();
        private const int MaximumCellsAcross = 100;

        /// <summary>The point of the scan that the camera looks at.</summary>
        public float X;
        public float Y;
        /// <summary>Distance of the camera from that point, and its turn around it (degrees).</summary>
        public float Distance;
        public float AngleDegrees;

        /// <summary>The surfaces, each a list of primitives of SurfacePrimitive.</summary>
        public List<CustomVertex.PositionColored[]> Surfaces = new List<CustomVertex.PositionColored[]>();
        public PrimitiveType SurfacePrimitive = PrimitiveType.TriangleList;
        /// <summary>Lines of the sides, the datum and the selected area.</summary>
        public List<CustomVertex.PositionColored> SurroundingLines = new List<CustomVertex.PositionColored>();
        #endregion

        public bool InitializeCScanDirectX(Control control)
        {
            currentControl = control;
            CommonDirectX.InitializeDirectX(ref control, ref d3dDevice);
            ResetCamera();
            return d3dDevice != null;
        }

        /// <summary>
        /// Looks at the middle of the scan from far enough to see all of it.
        /// </summary>
        public void ResetCamera()
        {
            X = Common.CScanWidth / 2f;
            Y = Common.CScanLength / 2f;
            Distance = 1.5f * Math.Max(Common.CScanWidth, Common.CScanLength);
            AngleDegrees = 0;
        }

        #region Surfaces
        /// <summary>
        /// Builds the surfaces again from the layers, the area and the options in Common.
        /// </summary>
        public void ResetDrawing(bool ResetMatrixTransformation)
        {
            if (ResetMatrixTransformation)
            {
                ResetCamera();
            }
            Surfaces.Clear();
            SurfacePrimitive = Common._3DDrawingMode == Common.VertexFanType.TriangleStrip ? PrimitiveType.TriangleStrip
                : Common._3DDrawingMode == Common.VertexFanType.TriangleFan ? PrimitiveType.TriangleFan : PrimitiveType.TriangleList;
            float bottomSign = Common.CurrentCScanLayer_3D_Bottom_inverse_data == Common.DataPolarity.Inverse ? 1 : -1;
            AddSurface(Common.CurrentCScanLayer_3D_Bottom, bottomSign, 0);
            if (Common.CurrentCScanLayer_3D_ShowTopAndBottom)
            {
                AddSurface(Common.CurrentCScanLayer_3D_Top, -1, (float)Common.CurrentCScanLayer_Top_Offset);
            }
        }

        /// <summary>
        /// The points of the 3-D area (or the whole scan), in columns and lines of the layers.
        /// </summary>
        private Rectangle AreaInPoints()
        {
            int width = (int)(Common.CScanWidth / Common.CScan_SaveEveryPosition);
            int lines = (int)(Common.CScanLength / Common.CScan_VerticalIncrement);
            Rectangle all = new Rectangle(0, 0, width, lines);
            return Common.Selected3DAreaRectangle.Width > 0 && Common.Selected3DAreaRectangle.Height > 0 ? Rectangle.Intersect(all, Common.Selected3DAreaRectangle) : all;
        }

        private CustomVertex.PositionColored Vertex(float[] Layer, int Column, int Line, float Sign, float Offset)
        {
            int width = (int)(Common.CScanWidth / Common.CScan_SaveEveryPosition);
            int index = Line * width + (Common.FlipCScan3D != Common.FlipCScan ? width - 1 - Column : Column);
            float value = index >= 0 && index < Layer.Length ? Layer[index] : 0;
            int colour = CommonDevices.ColourClass.getColourValue((value - Common.MeasurmentColourMin) / (Common.MeasurmentColourMax - Common.MeasurmentColourMin)).ToArgb();
            return new CustomVertex.PositionColored(Column * Common.CScan_SaveEveryPosition, Line * Common.CScan_VerticalIncrement, Sign * value + Offset, colour);
        }

        /// <summary>
        /// One layer as a surface over a grid of at most MaximumCellsAcross cells each way: six
        /// vertices a cell for a triangle list, one strip a line, one fan of four a cell.
        /// </summary>
        private void AddSurface(int LayerIndex, float Sign, float Offset)
        {
            if (LayerIndex < 0 || LayerIndex >= AnalyseData.cScanBuffer.Length || AnalyseData.cScanBuffer[LayerIndex] == null) { return; }
            float[] layer = AnalyseData.cScanBuffer[LayerIndex];
            Rectangle area = AreaInPoints();
            int step = Math.Max(1, Math.Max(area.Width, area.Height) / MaximumCellsAcross);
            List<CustomVertex.PositionColored> list = new List<CustomVertex.PositionColored>();
            for (int line = area.Top; line + step < area.Bottom; line += step)
            {
                List<CustomVertex.PositionColored> strip = new List<CustomVertex.PositionColored>();
                for (int column = area.Left; column + step < area.Right; column += step)
                {
                    CustomVertex.PositionColored a = Vertex(layer, column, line, Sign, Offset), b = Vertex(layer, column + step, line, Sign, Offset);
                    CustomVertex.PositionColored c = Vertex(layer, column, line + step, Sign, Offset), d = Vertex(layer, column + step, line + step, Sign, Offset);
                    if (SurfacePrimitive == PrimitiveType.TriangleList) { list.AddRange(new[] { a, b, c, b, d, c }); }
                    if (SurfacePrimitive == PrimitiveType.TriangleFan) { Surfaces.Add(new[] { a, b, d, c }); }
                    if (SurfacePrimitive == PrimitiveType.TriangleStrip)
                    {
                        if (strip.Count == 0) { strip.AddRange(new[] { a, c }); }
                        strip.AddRange(new[] { b, d });
                    }
                }
                if (strip.Count > 0) { Surfaces.Add(strip.ToArray()); }
            }
            if (list.Count > 0) { Surfaces.Add(list.ToArray()); }
        }

        /// <summary>
        /// Defines the lines around the surfaces (the sides down to zero depth over the scan width
        /// or the area, the datum and the selected 3-D area) and draws the view.
        /// </summary>
        public void RenderAndDefineSurroundingObjects()
        {
            SurroundingLines.Clear();
            Rectangle area = AreaInPoints();
            float left = Common.EdgeDrawType == Common.EdgeType.ScanWidth ? 0 : area.Left * Common.CScan_SaveEveryPosition;
            float right = Common.EdgeDrawType == Common.EdgeType.ScanWidth ? Common.CScanWidth : area.Right * Common.CScan_SaveEveryPosition;
            float top = area.Top * Common.CScan_VerticalIncrement, bottom = area.Bottom * Common.CScan_VerticalIncrement;
            if (Common.DrawSides3D)
            {
                int colour = Common.ColourTypeEdge_3D == Common.BScanType.SolidColour ? Common.BScan_SolidColour : CommonDevices.ColourClass.getColourValue(0.5).ToArgb();
                float depth = (float)Common.MeasurmentColourMax;
                foreach (PointF corner in new[] { new PointF(left, top), new PointF(right, top), new PointF(right, bottom), new PointF(left, bottom) })
                {
                    SurroundingLines.Add(new CustomVertex.PositionColored(corner.X, corner.Y, 0, colour));
                    SurroundingLines.Add(new CustomVertex.PositionColored(corner.X, corner.Y, -depth, colour));
                }
            }
            if (Common.Draw3DDatum)
            {
                int colour = Color.Red.ToArgb();
                SurroundingLines.AddRange(new[] { new CustomVertex.PositionColored(0, 0, 0, colour), new CustomVertex.PositionColored(Common.DatumDiameter, 0, 0, colour),
                    new CustomVertex.PositionColored(0, 0, 0, colour), new CustomVertex.PositionColored(0, Common.DatumDiameter, 0, colour) });
            }
            RenderOnly();
        }
        #endregion

        /// <summary>
        /// Draws the surfaces and the lines from the camera.
        /// </summary>
        public void RenderOnly()
        {
            if (d3dDevice == null || d3dDevice.Disposed || CommonDirectX.DeviceLostFlag) { return; }
            try
            {
                double angle = AngleDegrees * Math.PI / 180;
                Vector3 target = new Vector3(X, Y, 0);
                Vector3 eye = new Vector3(X + (float)(Math.Sin(angle) * Distance * 0.7), Y - (float)(Math.Cos(angle) * Distance * 0.7), -Distance * 0.7f);
                d3dDevice.Transform.View = Matrix.LookAtLH(eye, target, new Vector3(0, 0, -1));
                d3dDevice.Transform.Projection = Matrix.PerspectiveFovLH((float)(Math.PI / 4), (float)currentControl.Width / Math.Max(1, currentControl.Height), 1f, 10 * Distance);
                d3dDevice.RenderState.Lighting = false;
                d3dDevice.Clear(ClearFlags.Target, Common.colorBackground_2D, 1.0f, 0);
                d3dDevice.BeginScene();
                d3dDevice.VertexFormat = CustomVertex.PositionColored.Format;
                foreach (CustomVertex.PositionColored[] primitives in Surfaces)
                {
                    int count = SurfacePrimitive == PrimitiveType.TriangleList ? primitives.Length / 3 : primitives.Length - 2;
                    d3dDevice.DrawUserPrimitives(SurfacePrimitive, count, primitives);
                }
                if (SurroundingLines.Count > 1)
                {
                    d3dDevice.DrawUserPrimitives(PrimitiveType.LineList, SurroundingLines.Count / 2, SurroundingLines.ToArray());
                }
                d3dDevice.EndScene();
                d3dDevice.Present();
            }
            catch (Exception)
            {
            }
        }
    }
}
