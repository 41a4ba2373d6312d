using System;
using System.Drawing;
using System.Windows.Forms;
using RMS_UI.UI;

namespace RMS_UI.Forms
{
    /// <summary>
    /// Touch-screen message with a picture, used to start the exhibition scan: the scan pattern
    /// and the travel distance can be chosen before the buttons are pressed.
    /// </summary>
    public partial class MessageFormTouchPicture : Form
    {
        /// <summary>The exhibition scan's pattern: horizontal sweeps (SCUT) or the raster (paint brush).</summary>
        public enum ScanMode { SCUT, Raster }

        MessageBoxButtons DialogButtons = MessageBoxButtons.OK;
        ThemeControls _theme = new ThemeControls();

        /// <summary>The pattern chosen when the dialog closed.</summary>
        public ScanMode SelectedScanningMode { get; private set; } = ScanMode.SCUT;
        /// <summary>The travel distance entered, in the unit shown; the offered value when the entry is not a number.</summary>
        public double travelDistance { get; private set; }

        public MessageFormTouchPicture()
        {
            InitializeComponent();

            //Set Colours
            label_Title.BackColor = _theme.colour_Hatch1;
            this.BackColor = _theme.colour_Grey_Dark;
        }

        /// <summary>
        /// Shows Picture and text under caption. With ShowScanOptions the pattern and the travel
        /// distance (offered as Travel, in Unit) can be chosen. Returns the button pressed.
        /// </summary>
        public DialogResult ShowDialog(Bitmap Picture, string caption, string text, MessageBoxButtons buttons, bool ShowScanOptions, int Travel, string Unit)
        {
            label_Title.Text = caption;
            label_Message.Text = text;
            pictureBox1.Image = Picture;
            panel_Options.Visible = ShowScanOptions;
            textBox_Travel.Text = Travel.ToString();
            label_Unit.Text = Unit;
            travelDistance = Travel;
            DialogButtons = buttons;
            bool twoButtons = buttons != MessageBoxButtons.OK;
            button_1.Text = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? "Yes" : "OK";
            button_2.Text = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? "No" : "Cancel";
            button_2.Visible = twoButtons;
            return base.ShowDialog();
        }

        private void button_1_Click(object sender, EventArgs e)
        {
            SelectedScanningMode = radioButton_Raster.Checked ? ScanMode.Raster : ScanMode.SCUT;
            double travel;
            if (double.TryParse(textBox_Travel.Text, out travel) && travel > 0)
                travelDistance = travel;
            DialogResult = DialogButtons == MessageBoxButtons.YesNo || DialogButtons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
            Close();
        }

        private void button_2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogButtons == MessageBoxButtons.YesNo || DialogButtons == MessageBoxButtons.YesNoCancel ? DialogResult.No : DialogResult.Cancel;
            Close();
        }
    }
}
