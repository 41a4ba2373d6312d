using System;
using System.Threading;
using System.Windows.Forms;
using RMS_UI.Forms;
using RMS_UI.UI;

namespace RMS_UI.Paint_Brush_Mantis_Gekko_M2M
{
    /// <summary>
    /// Overlay that asks how the surface of a paint-brush scan lies: horizontal, or vertical, where
    /// the crawler first steps back against gravity. The answer goes to
    /// RMS_Gravity_Orientation.Instance.Orientation.
    /// </summary>
    public partial class GravityStep_SelectionMenu : UserControl
    {
        /// <summary>The travel direction of the scan the question is asked for.</summary>
        public enum RMSDirection { VerticalForward, VerticalBackward }

        public delegate bool ScanOrientationSelectionDelegate(object sender);
        /// <summary>Raised once the orientation is set.</summary>
        public event ScanOrientationSelectionDelegate OnOrientationSelected;

        /// <summary>Set once for each answer; a caller waits on it while the menu shows.</summary>
        public AutoResetEvent ButtonPressedReset = new AutoResetEvent(false);

        ThemeControls _theme = new ThemeControls();

        public GravityStep_SelectionMenu()
        {
            InitializeComponent();
            BackColor = _theme.colour_Background_Light;
            label_Title.BackColor = _theme.colour_Hatch1;
            label_Title.ForeColor = _theme.colour_Text_Light;
        }

        /// <summary>Words the question for a forward or a backward scan.</summary>
        public void SetupScanMode(RMSDirection Direction)
        {
            label_Direction.Text = Direction == RMSDirection.VerticalForward
                ? "Scan travels forwards. Where does the surface lie?"
                : "Scan travels backwards. Where does the surface lie?";
        }

        private void Select(RMS_Gravity_Orientation.RMSGravityOrientation Orientation)
        {
            RMS_Gravity_Orientation.Instance.Orientation = Orientation;
            Hide();
            OnOrientationSelected?.Invoke(this);
            ButtonPressedReset.Set();
        }

        private void button_Horizontal_Click(object sender, EventArgs e)
        {
            Select(RMS_Gravity_Orientation.RMSGravityOrientation.Horizontal);
        }

        private void button_Vertical_Click(object sender, EventArgs e)
        {
            Select(RMS_Gravity_Orientation.RMSGravityOrientation.Vertical);
        }

        private void button_Help_Click(object sender, EventArgs e)
        {
            new MessageFormTouch().ShowDialog("On a vertical surface the crawler first drives one gravity step against the direction of travel, so that each pass starts with the tracks under load. Leave that clearance free at the start and at the end of the scan area.", "Gravity Step", MessageBoxButtons.OK);
        }
    }
}
