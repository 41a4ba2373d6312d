/*
 * Hosts a 3-D renderer on this control and turns mouse input into camera changes. Left drag pans,
 * right drag turns, and the wheel scales the viewing distance. Drag state sits in shared Common
 * flags: mouse down sets them, mouse up clears them, and moves act only in between.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// The 3-D view of the C-scan window: hosts the 3-D renderer (d3d) on this control; a drag
    /// with the left button moves the view, with the right button turns it, and the wheel zooms.
    /// </summary>
    public class DrawCscan3D : UserControl
    {
        public RMS.DirectXCscan3D d3d = new RMS.DirectXCscan3D();
        private Point m_LastMousePoint;
        /// <summary>
        /// Stays false until the renderer reports success at handle creation; until then
        /// RefreshDraw draws nothing.
        /// </summary>
        private bool m_Initialised;

        public DrawCscan3D()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.Black;
            Name = "DrawCscan3D";
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Initialisation needs the window handle, so it runs here rather than in the
            // constructor.
            m_Initialised = d3d.InitializeCScanDirectX(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            RefreshDraw();
        }

        /// <summary>
        /// Builds the surfaces and their surroundings again and draws them; ResetCamera also puts
        /// the camera back.
        /// </summary>
        public void Refresh_Full(bool ResetCamera)
        {
            if (Common.StopResetingDirectXDuringInitialisation3D)
                return;
            d3d.ResetDrawing(ResetCamera);
            d3d.RenderAndDefineSurroundingObjects();
        }

        public void RefreshDraw()
        {
            if (m_Initialised)
                d3d.RenderOnly();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_LastMousePoint = e.Location;
            Common.MouseDownFor3DMovment_Move = e.Button == MouseButtons.Left;
            Common.MouseDownFor3DMovment_Rotate = e.Button == MouseButtons.Right;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Pan speed follows the viewing distance: with Distance 500 and Width 250, each pixel
            // is 2, so a 10-pixel drag right lowers X by 20. Math.Max keeps a zero width from
            // dividing by zero.
            float mmPerPixel = d3d.Distance / Math.Max(1, Width);
            if (Common.MouseDownFor3DMovment_Move)
            {
                d3d.X -= (e.X - m_LastMousePoint.X) * mmPerPixel;
                d3d.Y += (e.Y - m_LastMousePoint.Y) * mmPerPixel;
            }
            if (Common.MouseDownFor3DMovment_Rotate)
            {
                d3d.AngleDegrees += (e.X - m_LastMousePoint.X) * Common.Animation3Dspeed;
            }
            // Updated on every move, so each delta is measured from the previous event, not from
            // the press.
            m_LastMousePoint = e.Location;
            if (Common.MouseDownFor3DMovment_Move || Common.MouseDownFor3DMovment_Rotate)
                RefreshDraw();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Common.MouseDownFor3DMovment_Move = Common.MouseDownFor3DMovment_Rotate = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Common.MouseDownFor3DMovment_Zoom = true;
            // The factors 0.8 and 1.25 multiply to 1, so one notch in and one notch out restore
            // the distance.
            d3d.Distance *= e.Delta > 0 ? 0.8f : 1.25f;
            RefreshDraw();
            Common.MouseDownFor3DMovment_Zoom = false;
        }
    }
}
