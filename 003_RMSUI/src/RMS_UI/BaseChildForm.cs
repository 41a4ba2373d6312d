using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// Base of the main window's child forms and of the program's dialogs: a borderless form with
    /// its own title bar (drag to move, close and maximise buttons) and a resize grip. A child of
    /// MDIParent1 keeps its place as ratios of the main window's client area, so that it keeps
    /// its place when the main window changes size and can be saved with the window layout.
    /// </summary>
    public partial class BaseChildForm : Form
    {
        /// <summary>Position and size as fractions of the MDI client area.</summary>
        public struct WindowRatios
        {
            public double LeftRatio;
            public double TopRatio;
            public double WidthRatio;
            public double HeightRatio;
        }

        private WindowRatios m_WindowRatio;
        private bool m_ApplyingRatios;
        private bool m_BordersShown;
        private int m_BorderWidth = 1;
        private Point m_MouseDownPoint;

        public BaseChildForm()
        {
            InitializeComponent();
        }

        #region Window ratios

        public WindowRatios WindowRatio
        {
            get { return m_WindowRatio; }
        }

        public double WindowRatio_LeftRatio
        {
            set { m_WindowRatio.LeftRatio = value; }
        }

        public double WindowRatio_TopRatio
        {
            set { m_WindowRatio.TopRatio = value; }
        }

        public double WindowRatio_WidthRatio
        {
            set { m_WindowRatio.WidthRatio = value; }
        }

        public double WindowRatio_HeightRatio
        {
            set { m_WindowRatio.HeightRatio = value; }
        }

        /// <summary>The client area of the MDI parent that holds this form, or Size.Empty outside one.</summary>
        private Size ParentArea()
        {
            if (MdiParent == null)
                return Size.Empty;
            foreach (Control ctrl in MdiParent.Controls)
            {
                if (ctrl is MdiClient)
                    return ctrl.ClientSize;
            }
            return Size.Empty;
        }

        /// <summary>Places the form by its ratios in the parent's present client area.</summary>
        public void LoadWindowPositionByRatios()
        {
            Size area = ParentArea();
            if (area.Width <= 0 || area.Height <= 0 || WindowState != FormWindowState.Normal)
                return;
            // A form made before the parent had its size has no ratios yet: it keeps its place.
            if (m_WindowRatio.WidthRatio <= 0)
                SaveWindowPositionAsRatios();
            m_ApplyingRatios = true;
            Bounds = new Rectangle((int)Math.Round(m_WindowRatio.LeftRatio * area.Width), (int)Math.Round(m_WindowRatio.TopRatio * area.Height),
                (int)Math.Round(m_WindowRatio.WidthRatio * area.Width), (int)Math.Round(m_WindowRatio.HeightRatio * area.Height));
            m_ApplyingRatios = false;
        }

        /// <summary>Takes the ratios from the form's present place, after the user moved or sized it.</summary>
        private void SaveWindowPositionAsRatios()
        {
            Size area = ParentArea();
            if (m_ApplyingRatios || area.Width <= 0 || area.Height <= 0 || WindowState != FormWindowState.Normal)
                return;
            m_WindowRatio.LeftRatio = (double)Left / area.Width;
            m_WindowRatio.TopRatio = (double)Top / area.Height;
            m_WindowRatio.WidthRatio = (double)Width / area.Width;
            m_WindowRatio.HeightRatio = (double)Height / area.Height;
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            SaveWindowPositionAsRatios();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SaveWindowPositionAsRatios();
            Invalidate();
        }

        #endregion

        #region Title bar, buttons and borders

        public bool ShowCloseButton
        {
            get { return Button_Close_Form.Visible; }
            set { Button_Close_Form.Visible = value; }
        }

        public bool ShowMaximizeButton
        {
            get { return button_maximize.Visible; }
            set { button_maximize.Visible = value; }
        }

        /// <summary>Width in pixels of the frame that ShowBorders draws.</summary>
        public int BorderWidth
        {
            get { return m_BorderWidth; }
            set { m_BorderWidth = value; Invalidate(); }
        }

        /// <summary>Draws a frame of BorderWidth around the form.</summary>
        public void ShowBorders()
        {
            m_BordersShown = true;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_BordersShown && m_BorderWidth > 0)
            {
                using (Pen pen = new Pen(label_Title.BackColor, m_BorderWidth))
                {
                    pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                    e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width, ClientSize.Height);
                }
            }
        }

        private void Title_MouseDown(object sender, MouseEventArgs e)
        {
            m_MouseDownPoint = e.Location;
        }

        /// <summary>Dragging the title moves the form, unless the windows are locked.</summary>
        private void Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !CommonWindows.LockWindows && WindowState == FormWindowState.Normal)
            {
                Location = new Point(Left + e.X - m_MouseDownPoint.X, Top + e.Y - m_MouseDownPoint.Y);
            }
        }

        /// <summary>Dragging the bottom right corner sizes the form.</summary>
        private void BorderBottomRight_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !CommonWindows.LockWindows && WindowState == FormWindowState.Normal)
            {
                Size = new Size(Math.Max(MinimumSize.Width, Width + e.X - BorderBottomRight.Width / 2),
                    Math.Max(label_Title.Height + BorderBottomRight.Height, Height + e.Y - BorderBottomRight.Height / 2));
            }
        }

        private void Button_Close_Form_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_maximize_Click(object sender, EventArgs e)
        {
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        #endregion
    }
}
