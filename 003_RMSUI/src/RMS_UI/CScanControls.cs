/*
 * Edits the C-scan settings held in the static Common class. The constructor binds
 * ApplyALLSettings to ApplySettings, fills the boxes and shows the scan head picture. The Apply
 * button, or Return in any box, calls ApplySettings. It converts each box from the display unit to
 * millimetres and stores the values only if every one parses, then sets the direction, applies the
 * settings and refreshes an open C-scan window. The units list switches the display unit for this
 * control and relabels the C-scan and UT settings windows.
 */
using System;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// The settings of the C-scan window: scan size and steps, colour scale range, direction of
    /// travel and units, with a picture of the scan head found.
    /// </summary>
    public partial class CScanControls : UserControl
    {
        public delegate void ApplySettingsDelegate();

        /// <summary>Applies the values in the boxes to the scan (the Apply button and Enter in a box).</summary>
        public ApplySettingsDelegate ApplyALLSettings;

        public CScanControls()
        {
            InitializeComponent();
            // The delegate is public, so other code can call or replace what Apply does.
            ApplyALLSettings = new ApplySettingsDelegate(ApplySettings);
            ResetTextBoxValues();
            // The head model's numeric value also serves as its scannable length (see
            // ResetTextBoxes).
            ChangeRMSPicture(Common.LengthOfScanHeadScanable);
        }

        /// <summary>
        /// Shows the present settings, lengths in the display unit.
        /// </summary>
        public void ResetTextBoxValues()
        {
            textBoxScanWidth.Text = Utilities.DisplayMesurment(Common.CScanWidth, true, false).ToString();
            textBoxScanLength.Text = Utilities.DisplayMesurment(Common.CScanLength, true, false).ToString();
            textBoxHorizontalStep.Text = Utilities.DisplayMesurment((decimal)Common.CScan_SaveEveryPosition, true, false).ToString();
            textBoxVerticalStep.Text = Utilities.DisplayMesurment((decimal)Common.CScan_VerticalIncrement, true, false).ToString();
            textBoxColourMin.Text = Utilities.DisplayMesurment((decimal)Common.MeasurmentColourMin, true, false).ToString();
            textBoxColourMax.Text = Utilities.DisplayMesurment((decimal)Common.MeasurmentColourMax, true, false).ToString();
            comboBoxDirection.SelectedIndex = Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards ? 0 : 1;
            comboBoxUnits.SelectedIndex = (int)Common.MeasurmentDisplayType;
            labelUnit.Text = "Lengths in " + Common.MeasurmentCurrentString;
            // Dividing by 1048576 gives mebibytes, for example 10485760 bytes shows as 10 MB.
            labelAScanSize.Text = "A-scan data: " + Math.Round(AscanFileSize() / 1048576.0, 1) + " MB";
        }

        /// <summary>
        /// After a calibration: a scan wider than the scan head found is narrowed to the head.
        /// </summary>
        public void ResetTextBoxes()
        {
            int headLength = (int)Common.LengthOfScanHeadScanable;
            // The width is narrowed only when sensors are engaged and a head was found. For
            // example, a 300 head with a 500 width sets the width to 300.
            if (!Common.DisengageSensors && headLength > 0 && Common.CScanWidth > headLength)
                Common.CScanWidth = headLength;
            ChangeRMSPicture(Common.LengthOfScanHeadScanable);
            ResetTextBoxValues();
        }

        public void ChangeRMSPicture(Common.ScanHeadModel ScanHead)
        {
            pictureBox1.Image = new RMS_Picture().GetCurrentRMSPicture(ScanHead);
            // The enum name is shown with underscores turned into spaces.
            labelHead.Text = ScanHead == Common.ScanHeadModel.ScanHead_NOTFOUND ? "No scan head found" : ScanHead.ToString().Replace('_', ' ');
        }

        /// <summary>
        /// Bytes of the A-scan file of a scan of the present settings: a header of 8 bytes and one
        /// A-scan of the UT board's buffer size (a byte a sample) per point.
        /// </summary>
        public long AscanFileSize()
        {
            // Columns are truncated and rows rounded up. Width 100 with step 0.5 gives 200
            // columns, and length 50 with increment 3 gives 17 rows, so 3400 points.
            long points = (long)(Common.CScanWidth / Common.CScan_SaveEveryPosition) * (long)Math.Ceiling(Common.CScanLength / Common.CScan_VerticalIncrement);
            return 8 + points * CommonDevices.UTDevice.setBufferSizeTEMP;
        }

        private static float PositiveMillimetres(TextBox Box)
        {
            // Text that is not a number makes Convert.ToDecimal throw, and zero or negative values
            // throw below; ApplySettings catches both.
            float value = (float)Utilities.ConvertMesurmentToMM(Convert.ToDecimal(Box.Text), false);
            if (value <= 0)
                throw new FormatException();
            return value;
        }

        private void ApplySettings()
        {
            // Every value is read before any is stored, so one bad box leaves all six Common
            // values unchanged.
            try
            {
                int width = (int)Math.Round(PositiveMillimetres(textBoxScanWidth));
                int length = (int)Math.Round(PositiveMillimetres(textBoxScanLength));
                float horizontal = PositiveMillimetres(textBoxHorizontalStep);
                float vertical = PositiveMillimetres(textBoxVerticalStep);
                // The colour minimum is not required to be positive.
                double colourMin = (double)Utilities.ConvertMesurmentToMM(Convert.ToDecimal(textBoxColourMin.Text), false);
                double colourMax = PositiveMillimetres(textBoxColourMax);
                Common.CScanWidth = width;
                Common.CScanLength = length;
                Common.CScan_SaveEveryPosition = horizontal;
                Common.CScan_VerticalIncrement = vertical;
                Common.MeasurmentColourMin = colourMin;
                Common.MeasurmentColourMax = colourMax;
            }
            catch (Exception)
            {
                MessageBox.Show("Please enter positive numbers.", Common.ApplicationName + ": C-scan settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // This and the following steps run whether or not the numbers were accepted.
            Common.DirectionOfTravelCScan_DuringScan = comboBoxDirection.SelectedIndex == 1 ? Common.ScanTravelDirection.Backwards : Common.ScanTravelDirection.Forwards;
            Common.ApplyTheseSettings(false, true, true, true);
            // The C-scan window is null when it is not open.
            if (Program.ParentForm.ChildForm_CScanForm != null)
            {
                Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(false);
                Program.ParentForm.ChildForm_CScanForm.Refresh_Size();
            }
            // Rereading the boxes shows the accepted values, or restores the old ones after a
            // rejection.
            ResetTextBoxValues();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            ApplyALLSettings();
        }

        private void textBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ApplyALLSettings();
        }

        /// <summary>
        /// Switches every window between millimetres and inches.
        /// </summary>
        private void comboBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items must keep the enum's order, because ResetTextBoxValues maps the enum back
            // to an index.
            Common.Measurment units = (Common.Measurment)comboBoxUnits.SelectedIndex;
            // ResetTextBoxValues sets SelectedIndex, which raises this event again; returning when
            // unchanged stops the repeated work.
            if (units == Common.MeasurmentDisplayType)
                return;
            Common.MeasurmentDisplayType = units;
            Common.MeasurmentCurrentString = units == Common.Measurment.Inches ? Common.InchString : Common.MMString;
            CScanForm cScan = Program.ParentForm.ChildForm_CScanForm;
            RMS.UT_Settings utSettings = Program.ParentForm.ChildForm_UTSettingsForm == null ? null : Program.ParentForm.ChildForm_UTSettingsForm.uT_Settings1;
            if (units == Common.Measurment.Inches)
            {
                if (cScan != null) cScan.SetImperialLabel();
                if (utSettings != null) utSettings.SetImperialLabel();
            }
            else
            {
                if (cScan != null) cScan.SetMetricLabel();
                if (utSettings != null) utSettings.SetMetricLabel();
            }
            ResetTextBoxValues();
            // Repainting lets the drawn scan pick up the new unit.
            if (cScan != null)
                cScan.drawCscan1.InvokePaint();
        }
    }
}
