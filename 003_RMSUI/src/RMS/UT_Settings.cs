/*
 * A settings panel that copies values from the shared CommonDevices.UTDevice object, and from a
 * few static fields on Common and UT.UT, into track bars, combo boxes and text boxes, and writes
 * the user's edits back. ResetSettings fills every control from the device. Each control has a
 * scroll, left-click or right-click path that ends in a Scroll* helper, and an Enter-key path in a
 * KeyUp handler. Both paths store the value, usually call Common.ApplyTheseSettings, and finish in
 * UpdateAScan. UpdateAScan redraws the A-scan view and raises Changed through OnChanged, which
 * also repaints the C-scan view. The fields prevLPF, prevHPF and previousVelocity keep the last
 * accepted values, so switching the filters back on or rejecting a velocity can restore them. The
 * constructor creates UTDevice when it is missing, and it must do so before ResetSettings reads
 * from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RMS_UI;
using UT;

namespace RMS
{
    public class UT_Settings : UserControl
    {
        private int tempBufferSize;

        /// <summary>
        /// Last low-pass cutoff loaded or typed. Disabling the filters overwrites set_f_H with
        /// 25000, so checkBox1_CheckedChanged needs this copy to put the user's cutoff back when
        /// the filters are enabled again.
        /// </summary>
        private double prevLPF;

        /// <summary>
        /// Last high-pass cutoff loaded or typed. Disabling the filters forces set_f_L to 0, and
        /// checkBox1_CheckedChanged restores the value from here when the filters are enabled
        /// again.
        /// </summary>
        private double prevHPF;

        /// <summary>
        /// Last velocity that passed the positive check in textBoxApply1_KeyUp. The text box is
        /// reset to this value when zero or a negative number is entered.
        /// </summary>
        private double previousVelocity;

        /// <summary>
        /// Tracks whether groupBox2 is shown. button3_Click flips this field and the group's
        /// Visible property together. The constructor hides the group, which matches the field's
        /// initial false.
        /// </summary>
        private bool ShowAdvancedMode;

        private IContainer components;

        /// <summary>
        /// EnableAllOptions takes this value. ForLoad disables the six controls handled by
        /// DesktopEdition_Controls whatever the startup mode is, while ForCapture leaves that
        /// decision to the startup mode.
        /// </summary>
        public enum VisibleSettingsOptions
        {
            ForCapture,
            ForLoad
        }

        /// <summary>
        /// The only place this control raises the event is OnChanged, and it passes null for
        /// WhatHasChanged, so subscribers must accept a null list.
        /// </summary>
        public delegate void SettingChangedEventHandler(object sender, EventArgs e, List<string> WhatHasChanged);

        private ComboBox comboBox1;

        private Label label5;

        private Label label6;

        private Label label4;

        private TextBoxApply textBoxApply3;

        private TextBoxApply textBoxApply2;

        private Label label3;

        private Label label8;

        private ComboBox comboBox2;

        private Panel panel6;

        private TextBoxApply textBoxApply8;

        private Label label15;

        private TextBoxApply textBoxApply7;

        private Label label13;

        private TextBoxApply textBoxApply4;

        private TextBoxApply textBoxApply6;

        private Label label14;

        private Button button1;

        private Button button2;

        private Panel panel5;

        private TrackBar trackBar9;

        private Label label30;

        private TextBoxApply textBoxApply17;

        private Label label31;

        private ScrollControl scrollControl_BufferLength;

        private ScrollControl scrollControl_TriggerDelay;

        private ScrollControl scrollControl_Gain;

        private ScrollControl scrollContro_DCOffset;

        private ScrollControl scrollControl_PRF;

        private ScrollControl scrollControl_averaging;

        private GroupBox groupBox2;

        private GroupBox groupBox3;

        private GroupBox groupBox4;

        private FlowLayoutPanel flowLayoutPanel1;

        private GroupBox groupBox1;

        private TextBoxApply textBoxApply1;

        private Label label1;

        private GroupBox groupBox5;

        private ComboBox comboBox3;

        private Button button3;

        private Button button4;

        private ScrollControl scrollControl_flankError;

        private ScrollControl scrollControl_window_size;

        private ScrollControl scrollControl_DynamicPeakSelection;

        private GroupBox groupBox6;

        private RadioButton radioButton2;

        private RadioButton radioButton1;

        private CheckBox checkBox1;

        private CheckBox checkBox2;

        private Panel panel1;

        private GroupBox groupBox7;

        private ComboBox comboBox_SmoothType;

        public ScrollControl scrollControl_PulseWidth;

        public ScrollControl scrollControl_PulseVoltage;

        private CheckBox checkBox3;

        private GroupBox groupBox_UTTransducerMode;

        private RadioButton radioButton3;

        private RadioButton radioButton4;

        /// <summary>
        /// Raised once at the end of every UpdateAScan call, so it fires after each applied edit
        /// and also after the redraws done during ResetSettings.
        /// </summary>
        public event SettingChangedEventHandler Changed;

        /// <summary>
        /// The designer layout is built first, so every control exists before ResetSettings writes
        /// its values and before the handlers fired by those writes run.
        /// </summary>
        public UT_Settings()
        {
            InitializeComponent();
            // The filter group stays hidden until the Advanced Mode button is pressed. The
            // pulse-width control is hidden but still used, because ScrollPulseWidth reads its
            // track bar.
            groupBox2.Visible = false;
            scrollControl_PulseWidth.Visible = false;
            // ResetSettings and every handler read properties of CommonDevices.UTDevice, so an
            // instance has to exist before the first read.
            if (CommonDevices.UTDevice == null)
            {
                CommonDevices.UTDevice = new UT.UT();
            }
            ResetSettings();
        }

        /// <summary>
        /// Native entry point taking four integers and returning an integer. In this control only
        /// button1_Click calls it.
        /// </summary>
        [DllImport("USBUT.dll", EntryPoint = "USBUTParms")]
        public static extern int USBUTParms(int mode, int reserved, int wParam, int lParam);

        /// <summary>
        /// Called from UpdateAScan with a null EventArgs. Subscribers are notified first, and the
        /// C-scan drawing is repainted only while its child form is open.
        /// </summary>
        protected virtual void OnChanged(EventArgs e)
        {
            if (Changed != null)
            {
                Changed(this, e, null);
            }
            if (global::RMS_UI.Program.ParentForm.ChildForm_CScanForm != null)
            {
                global::RMS_UI.Program.ParentForm.ChildForm_CScanForm.drawCscan1.InvokePaint();
            }
        }

        /// <summary>
        /// Despite the parameter name, this toggles Enabled, not Visible, on the range, delay,
        /// gain, sampling-range, voltage and pulse-width controls. EnableAllOptions turns them off
        /// for the desktop edition and when loading.
        /// </summary>
        public void DesktopEdition_Controls(bool visible)
        {
            scrollControl_BufferLength.Enabled = visible;
            scrollControl_TriggerDelay.Enabled = visible;
            scrollControl_Gain.Enabled = visible;
            groupBox4.Enabled = visible;
            scrollControl_PulseVoltage.Enabled = visible;
            scrollControl_PulseWidth.Enabled = visible;
        }

        public void SetMetricLabel()
        {
            label8.Text = global::RMS_UI.Common.MMString;
        }

        public void SetImperialLabel()
        {
            label8.Text = global::RMS_UI.Common.InchString;
        }

        /// <summary>
        /// TrackBar.Value throws ArgumentOutOfRangeException for values outside Minimum to Maximum,
        /// so the value is clamped first. For example, 25 on a 4 to 20 bar becomes 20 and −3
        /// becomes 4. DefaultValue is used only if the assignment still throws, and it is assigned
        /// without a range check.
        /// </summary>
        private void SetTrackBar(TrackBar TB, int Value, int DefaultValue)
        {
            try
            {
                if (Value < TB.Minimum)
                {
                    Value = TB.Minimum;
                }
                if (Value > TB.Maximum)
                {
                    Value = TB.Maximum;
                }
                TB.Value = Value;
            }
            catch (Exception)
            {
                // Reached only if the clamped assignment fails. The fallback value must itself lie
                // within the bar's range, or this line throws out of the method.
                TB.Value = DefaultValue;
            }
        }

        public void ResetSettings()
        {
            // The device holds the buffer size in samples, while the bar holds hundreds. A stored
            // 2000 becomes 20 and a stored 1250 becomes 12, because integer division drops the
            // remainder. The text box then shows the bar's value times 100, so 1250 reads back as
            // 1200.
            SetTrackBar(
                scrollControl_BufferLength.trackBar1,
                global::RMS_UI.CommonDevices.UTDevice.setBufferSizeTEMP / 100,
                9);
            // The text is taken from the clamped bar, not from setBufferSizeTEMP, so it can differ
            // from what the device currently holds.
            scrollControl_BufferLength.textBoxApply1.Text =
                (scrollControl_BufferLength.trackBar1.Value * 100).ToString();
            // Setting SelectedIndex outside −1 to Count−1 throws, which selects the first
            // rectifier entry instead. The assignment raises comboBox1_SelectedIndexChanged, which
            // writes back only when the index differs from setRectifier.
            try
            {
                comboBox1.SelectedIndex = global::RMS_UI.CommonDevices.UTDevice.setRectifier;
            }
            catch (Exception)
            {
                comboBox1.SelectedIndex = 0;
            }
            // The bar holds a gain index and the device holds a gain value, so calcGainToIndex
            // converts between them. The value 414 is assigned only if setting the clamped index
            // throws.
            SetTrackBar(
                scrollControl_Gain.trackBar1,
                global::RMS_UI.CommonDevices.UTDevice.calcGainToIndex(global::RMS_UI.CommonDevices.UTDevice.setGain),
                414);
            // The box shows the stored gain rounded to one decimal, not the gain recomputed from
            // the clamped index, so the two can disagree when the stored gain lies outside the
            // bar's range.
            scrollControl_Gain.textBoxApply1.Text = Math.Round(
                    (double)global::RMS_UI.CommonDevices.UTDevice.setGain,
                    1)
                .ToString("N1");
            // The cutoffs are copied into the prev fields here so that a later switch of the
            // filters off and on returns to these numbers. SetupProbConfiguration, called further
            // down, replaces them with the per-probe table values.
            textBoxApply2.Text = global::RMS_UI.CommonDevices.UTDevice.set_f_H.ToString();
            prevLPF = global::RMS_UI.CommonDevices.UTDevice.set_f_H;
            textBoxApply3.Text = global::RMS_UI.CommonDevices.UTDevice.set_f_L.ToString();
            prevHPF = global::RMS_UI.CommonDevices.UTDevice.set_f_L;
            checkBox2.Checked = global::RMS_UI.Common.GrassFilteringEnabled;
            // Rebuilds the smoothing list before anything reads comboBox_SmoothType, and selects
            // the device's current type when it is in range.
            FillSmoothingTypeCombobox();
            // The index being set equals setSamplingRate, so comboBox2_SelectedIndexChanged finds
            // nothing to do. The trigger delay is therefore not doubled or halved during a reset.
            comboBox2.SelectedIndex = global::RMS_UI.CommonDevices.UTDevice.setSamplingRate;
            SetTrackBar(
                scrollControl_TriggerDelay.trackBar1,
                global::RMS_UI.CommonDevices.UTDevice.setTriggerDelay,
                0);
            scrollControl_TriggerDelay.textBoxApply1.Text = scrollControl_TriggerDelay.trackBar1.Value.ToString();
            // The pulse-width index is clamped by hand. When it is above the maximum, the device
            // value is also lowered to the maximum; the below-minimum branch changes only the bar.
            if (global::RMS_UI.CommonDevices.UTDevice.setPulseWidth > scrollControl_PulseWidth.trackBar1.Maximum)
            {
                scrollControl_PulseWidth.trackBar1.Value = scrollControl_PulseWidth.trackBar1.Maximum;
                global::RMS_UI.CommonDevices.UTDevice.setPulseWidth = scrollControl_PulseWidth.trackBar1.Maximum;
            }
            else if (global::RMS_UI.CommonDevices.UTDevice.setPulseWidth < scrollControl_PulseWidth.trackBar1.Minimum)
            {
                scrollControl_PulseWidth.trackBar1.Value = scrollControl_PulseWidth.trackBar1.Minimum;
            }
            else
            {
                scrollControl_PulseWidth.trackBar1.Value = global::RMS_UI.CommonDevices.UTDevice.setPulseWidth;
            }
            // The text is computed from the device's stored index rather than from the bar. The
            // index goes to a width, the width to a frequency, and the frequency is scaled by 10⁻⁶
            // and rounded to two decimals. If calcPulseWidthToFrequency returned 5,000,000, the
            // box would read "5".
            scrollControl_PulseWidth.textBoxApply1.Text = Math.Round(
                (decimal)(global::RMS_UI.CommonDevices.UTDevice.calcPulseWidthToFrequency(
                              global::RMS_UI.CommonDevices.UTDevice.calcIndextoPulseWidth(
                                  global::RMS_UI.CommonDevices.UTDevice.setPulseWidth)) * Math.Pow(10.0, -6.0)),
                2).ToString();
            // The DC offset lives on Common, not on the device. InitializeComponent gives this
            // control a Scroll_Minimum of −127 and a Scroll_Maximum of 0.
            SetTrackBar(scrollContro_DCOffset.trackBar1, global::RMS_UI.Common.DCOffset_new, 0);
            scrollContro_DCOffset.textBoxApply1.Text = scrollContro_DCOffset.trackBar1.Value.ToString();
            SetTrackBar(
                scrollControl_averaging.trackBar1,
                global::RMS_UI.CommonDevices.UTDevice.setAveraging,
                1);
            scrollControl_averaging.textBoxApply1.Text = scrollControl_averaging.trackBar1.Value.ToString();
            SetTrackBar(
                scrollControl_PRF.trackBar1,
                global::RMS_UI.CommonDevices.UTDevice.setPulseRepetitiveFrequency,
                0);
            scrollControl_PRF.textBoxApply1.Text = scrollControl_PRF.trackBar1.Value.ToString();
            // The stored voltage is mapped to a bar index. The text then shows the voltage for the
            // clamped index, rounded by Convert.ToInt32 to the nearest whole number with ties
            // going to the even neighbour.
            SetTrackBar(
                scrollControl_PulseVoltage.trackBar1,
                global::RMS_UI.CommonDevices.UTDevice.calcPulseVoltageToIndex(
                    global::RMS_UI.CommonDevices.UTDevice.setPulseVoltage),
                0);
            scrollControl_PulseVoltage.textBoxApply1.Text =
                Convert.ToInt32(
                        global::RMS_UI.CommonDevices.UTDevice.calcIndextoPulseVoltage(
                            scrollControl_PulseVoltage.trackBar1.Value)).ToString();
            textBoxApply1.Text = global::RMS_UI.CommonDevices.UTDevice.setMaterialVelocity.ToString();
            previousVelocity = global::RMS_UI.CommonDevices.UTDevice.setMaterialVelocity;
            SetTrackBar(
                scrollControl_flankError.trackBar1,
                global::RMS_UI.CommonDevices.UTDevice.setFlankErrorFactor,
                0);
            scrollControl_flankError.textBoxApply1.Text = scrollControl_flankError.trackBar1.Value.ToString();

            // The device's window size is clamped here, and not only the bar, so the stored value
            // and the bar agree. SetTrackBar alone would clamp just the control.
            if (global::RMS_UI.CommonDevices.UTDevice.setWindowing_size > scrollControl_window_size.trackBar1.Maximum)
            {
                global::RMS_UI.CommonDevices.UTDevice.setWindowing_size = scrollControl_window_size.trackBar1.Maximum;
            }
            else if (global::RMS_UI.CommonDevices.UTDevice.setWindowing_size
                     < scrollControl_window_size.trackBar1.Minimum)
            {
                global::RMS_UI.CommonDevices.UTDevice.setWindowing_size = scrollControl_window_size.trackBar1.Minimum;
            }
            // The value is already in range after the clamp above, so the fallback of 1 is reached
            // only if the assignment throws for another reason.
            SetTrackBar(
                scrollControl_window_size.trackBar1,
                global::RMS_UI.CommonDevices.UTDevice.setWindowing_size,
                1);
            scrollControl_window_size.textBoxApply1.Text = scrollControl_window_size.trackBar1.Value.ToString();

            // Dynamic peak selection is kept on Common. When the assignment throws, the bar goes
            // to its own minimum.
            SetTrackBar(
                scrollControl_DynamicPeakSelection.trackBar1,
                global::RMS_UI.Common.UT_DynamicPeakSelection,
                scrollControl_DynamicPeakSelection.trackBar1.Minimum);
            scrollControl_DynamicPeakSelection.textBoxApply1.Text =
                scrollControl_DynamicPeakSelection.trackBar1.Value.ToString();

            // Replaces the items set in InitializeComponent with UT.UT.ProbeFreqText and selects
            // the entry for the device's ProbeFrequencyIndex.
            FillProbeFrequencyComboBox();
            comboBox3.Text = UT.UT.ProbeFreqText[(int)global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex]
                .ToString();
            // Overwrites set_f_H, set_f_L and both prev fields with the per-probe table values for
            // the current probe. It also runs ScrollPulseWidth, which writes setPulseWidth from
            // the bar and redraws.
            SetupProbConfiguration((int)global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex);
            // checkBox1 is inverted: checked means the filters are disabled.
            // SetSoftwareFilter(false) checks the box, and when that changes its state,
            // checkBox1_CheckedChanged forces the cutoffs to 25000 and 0 and clears
            // setSoftwareFilterOn.
            if (global::RMS_UI.CommonDevices.UTDevice.setSoftwareFilterOn == 1)
            {
                SetSoftwareFilter(true);
                // The values 25000 and 0 are exactly what checkBox1_CheckedChanged writes when the
                // filters are disabled. A device that has the flag on but carries those cutoffs is
                // therefore shown with the filters disabled.
                if (global::RMS_UI.CommonDevices.UTDevice.set_f_H == 25000 && global::RMS_UI.CommonDevices.UTDevice.set_f_L == 0)
                {
                    SetSoftwareFilter(false);
                }
            }
            else
            {
                SetSoftwareFilter(false);
            }
            // Ticks the Single or Dual button to match UTCrystalType. The radio handlers may then
            // rewrite the crystal type; see SetTransducerMode.
            SetTransducerMode(global::RMS_UI.CommonDevices.UTDevice.UTCrystalType);
            // A final apply after all controls and handlers have settled, using the same flags as
            // the filter and buffer-length edits.
            global::RMS_UI.Common.ApplyTheseSettings(true, true, false, false);
        }

        /// <summary>
        /// Enum.GetNames lists names in order of their values.
        /// comboBox_SmoothType_SelectedIndexChanged casts the selected index straight back to
        /// SmoothingType, so list position and enum value match only when the values run 0, 1, 2
        /// and so on.
        /// </summary>
        public void FillSmoothingTypeCombobox()
        {
            try
            {
                comboBox_SmoothType.Items.Clear();
                foreach (string name in Enum.GetNames(typeof(SmoothingType)))
                {
                    comboBox_SmoothType.Items.Add(name.ToString().Replace('_', ' '));
                }
                // Only a smoothing type whose numeric value is a valid list position is selected.
                // Any other value leaves the combo box text unchanged, and any exception is
                // swallowed by the empty catch.
                if ((int)global::RMS_UI.CommonDevices.UTDevice.setSmoothingType >= 0
                    && (int)global::RMS_UI.CommonDevices.UTDevice.setSmoothingType < comboBox_SmoothType.Items.Count)
                {
                    comboBox_SmoothType.Text =
                        global::RMS_UI.CommonDevices.UTDevice.setSmoothingType.ToString().Replace('_', ' ');
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears and refills the probe list from UT.UT.ProbeFreqText, then selects the entry at
        /// the device's ProbeFrequencyIndex. An index past the end of that array throws to the
        /// caller.
        /// </summary>
        public void FillProbeFrequencyComboBox()
        {
            comboBox3.Items.Clear();
            // The list positions must line up with UT.UT.ProbeFrequencEnum, because
            // comboBox3_SelectedIndexChanged casts SelectedIndex straight to that enum.
            comboBox3.Items.AddRange(UT.UT.ProbeFreqText);
            comboBox3.Text = UT.UT.ProbeFreqText[(int)global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex]
                .ToString();
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs only on a real change, which lets ResetSettings and DefaultSettingsForReanalysis
        /// set the index without applying twice.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (global::RMS_UI.CommonDevices.UTDevice.setRectifier != comboBox1.SelectedIndex)
            {
                global::RMS_UI.CommonDevices.UTDevice.setRectifier = comboBox1.SelectedIndex;
                global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                UpdateAScan();
            }
        }

        /// <summary>
        /// Enter applies the typed low-pass cutoff. Text that is not an integer is silently
        /// ignored, and the device keeps its previous value.
        /// </summary>
        private void textBox2_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    global::RMS_UI.CommonDevices.UTDevice.set_f_H = Convert.ToInt32(textBoxApply2.Text);
                    prevLPF = global::RMS_UI.CommonDevices.UTDevice.set_f_H;
                    // The cutoff is also written into the static per-probe table, so reselecting
                    // this probe in SetupProbConfiguration brings the same value back.
                    UT.UT.LowPassFreq[(int)global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex] =
                        global::RMS_UI.CommonDevices.UTDevice.set_f_H;
                    global::RMS_UI.Common.ApplyTheseSettings(true, true, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Enter applies the typed high-pass cutoff. Text that is not an integer is ignored, just
        /// as in textBox2_KeyUp.
        /// </summary>
        private void textBox3_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    global::RMS_UI.CommonDevices.UTDevice.set_f_L = Convert.ToInt32(textBoxApply3.Text);
                    prevHPF = global::RMS_UI.CommonDevices.UTDevice.set_f_L;
                    // Stores the cutoff against the current probe, so switching probes and back
                    // restores it.
                    UT.UT.HighPassFreq[(int)global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex] =
                        global::RMS_UI.CommonDevices.UTDevice.set_f_L;
                    global::RMS_UI.Common.ApplyTheseSettings(true, true, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Moving one entry up the list doubles the trigger delay, and moving one entry down halves
        /// it, clamped to the track bar at each step. indexSteps is the number of steps moved. For
        /// example, going from index 2 to index 0 with delay 100 gives 200 and then 400. Going from
        /// index 0 to index 3 with delay 400 gives 200, 100 and 50. Integer halving loses odd
        /// remainders.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (global::RMS_UI.CommonDevices.UTDevice.setSamplingRate != comboBox2.SelectedIndex)
            {
                // A positive count means the selection moved towards index 0, a negative count
                // means it moved towards the end of the list, and zero cannot occur inside this
                // branch.
                int indexSteps = global::RMS_UI.CommonDevices.UTDevice.setSamplingRate - comboBox2.SelectedIndex;
                if (indexSteps > 0)
                {
                    for (int i = 0; i < indexSteps; i++)
                    {
                        int doubledDelay = scrollControl_TriggerDelay.trackBar1.Value * 2;
                        if (doubledDelay > scrollControl_TriggerDelay.trackBar1.Maximum)
                        {
                            scrollControl_TriggerDelay.trackBar1.Value = scrollControl_TriggerDelay.trackBar1.Maximum;
                        }
                        else if (doubledDelay < scrollControl_TriggerDelay.trackBar1.Minimum)
                        {
                            scrollControl_TriggerDelay.trackBar1.Value = scrollControl_TriggerDelay.trackBar1.Minimum;
                        }
                        else
                        {
                            scrollControl_TriggerDelay.trackBar1.Value = doubledDelay;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i > indexSteps; i--)
                    {
                        int halvedDelay = scrollControl_TriggerDelay.trackBar1.Value / 2;
                        if (halvedDelay > scrollControl_TriggerDelay.trackBar1.Maximum)
                        {
                            scrollControl_TriggerDelay.trackBar1.Value = scrollControl_TriggerDelay.trackBar1.Maximum;
                        }
                        else if (halvedDelay < scrollControl_TriggerDelay.trackBar1.Minimum)
                        {
                            scrollControl_TriggerDelay.trackBar1.Value = scrollControl_TriggerDelay.trackBar1.Minimum;
                        }
                        else
                        {
                            scrollControl_TriggerDelay.trackBar1.Value = halvedDelay;
                        }
                    }
                }
                // The device's setTriggerDelay still holds the old delay at this point. Only the
                // bar was rescaled, and the new delay reaches the device at ScrollTriggerDelay
                // below.
                global::RMS_UI.CommonDevices.UTDevice.setSamplingRate = comboBox2.SelectedIndex;
                global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                UpdateAScan();
                // Lets pending window messages, such as repaints from the first redraw, run before
                // the delay is pushed.
                Application.DoEvents();
                // ScrollTriggerDelay copies the rescaled bar value into the text box and the
                // device, applies, and redraws. The second apply that follows uses the flags
                // shared with the filter and buffer edits.
                ScrollTriggerDelay();
                global::RMS_UI.Common.ApplyTheseSettings(true, true, false, false);
                UpdateAScan();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Picks the unit for label8 from the display setting, with millimetres for any unknown
        /// type, then rewrites the four range entries using that unit.
        /// </summary>
        public void ToggleSamplingRateMMorInches()
        {
            switch (global::RMS_UI.Common.MeasurmentDisplayType)
            {
                case global::RMS_UI.Common.Measurment.Millimeters:
                    SetMetricLabel();
                    break;
                case global::RMS_UI.Common.Measurment.Inches:
                    SetImperialLabel();
                    break;
                default:
                    SetMetricLabel();
                    break;
            }
            // The fixed sample counts 120, 240, 480 and 960 are converted by DisplayMesurment and
            // joined with the unit text, so each entry carries its own unit.
            comboBox2.Items[0] = global::RMS_UI.Utilities.DisplayMesurment(120m, true, true).ToString() + " " + label8.Text
                                                                                  + "   (50MHz sampling rate)";
            comboBox2.Items[1] = global::RMS_UI.Utilities.DisplayMesurment(240m, true, true).ToString() + " " + label8.Text
                                                                                  + "   (25MHz sampling rate)";
            comboBox2.Items[2] = global::RMS_UI.Utilities.DisplayMesurment(480m, true, true).ToString() + " " + label8.Text
                                                                                  + "   (12.5MHz sampling rate)";
            comboBox2.Items[3] = global::RMS_UI.Utilities.DisplayMesurment(960m, true, true).ToString() + " " + label8.Text
                                                                                  + "   (6.25MHz sampling rate)";
            // The unit now appears inside every entry, so the separate label is blanked.
            label8.Text = "";
            try
            {
                comboBox2.Text = global::RMS_UI.Utilities.DisplayMesurment(
                    Convert.ToDecimal(comboBox2.Items[comboBox2.SelectedIndex]),
                    true,
                    true).ToString();
            }
            catch (Exception)
            {
            }
        }

        private void panel6_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Appends the integer returned by the native call to the multiline box without a
        /// separator. button2_Click empties the box again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            textBoxApply8.Text = textBoxApply8.Text + USBUTParms(1005, 0, 4000, 0);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            textBoxApply8.Text = "";
        }

        private void textBox15_TextChanged(object sender, EventArgs e)
        {
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            global::RMS_UI.Common.gridType = global::RMS_UI.Common.GridType.Time;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            global::RMS_UI.Common.gridType = global::RMS_UI.Common.GridType.Distance;
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            global::RMS_UI.Common.gridType = global::RMS_UI.Common.GridType.None;
        }

        private void textBox3_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The slider gives a power of two. With the 6 to 12 range set in InitializeComponent,
        /// position 6 gives 64, position 10 gives 1024 and position 12 gives 4096.
        /// </summary>
        private void trackBar9_Scroll(object sender, EventArgs e)
        {
            // Convert.ToUInt32 rounds the double from Math.Pow. Powers of two in this range are
            // exact, so no rounding happens.
            UT.UT.Resolution = Convert.ToUInt32(Math.Pow(2.0, trackBar9.Value));
            textBoxApply17.Text = UT.UT.Resolution.ToString();
            global::RMS_UI.Common.ApplyTheseSettings(true, true, false, false);
        }

        private void textBox11_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox18_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox18_KeyUp(object sender, KeyEventArgs e)
        {
            _ = e.KeyCode;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        private void scrollControl1_Load(object sender, EventArgs e)
        {
        }

        private void scrollControl1_OnScrollEvent(object sender, EventArgs e)
        {
            ScrollBufferLength();
        }

        private void scrollControl1_OnLeftClickEvent(object sender, EventArgs e)
        {
            ScrollBufferLength();
        }

        private void scrollControl1_OnRightClickEvent(object sender, EventArgs e)
        {
            ScrollBufferLength();
        }

        /// <summary>
        /// Shared by the scroll event and both click events of the range control. Unlike most
        /// helpers, it applies with the second flag set.
        /// </summary>
        private void ScrollBufferLength()
        {
            // Bar positions are hundreds of samples. Position 12 stores 1200, and the 4 to 20
            // range set in InitializeComponent allows 400 to 2000.
            int setBufferSizeTEMP = scrollControl_BufferLength.trackBar1.Value * 100;
            global::RMS_UI.CommonDevices.UTDevice.setBufferSizeTEMP = setBufferSizeTEMP;
            global::RMS_UI.Common.ApplyTheseSettings(true, true, false, false);
            UpdateAScan();
        }

        /// <summary>
        /// Enter takes the control's Output property as the buffer size rather than the track bar
        /// position, and it does not move the bar. The message box covers any failure in the cast
        /// or the apply.
        /// </summary>
        private void scrollControl1_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // The (int) cast truncates, so an Output of 1234.9 stores 1234.
                    global::RMS_UI.CommonDevices.UTDevice.setBufferSizeTEMP =
                        (int)scrollControl_BufferLength.Output;
                    global::RMS_UI.Common.ApplyTheseSettings(true, true, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid buffer length");
                }
            }
        }

        private void scrollControl_TriggerDelay_OnScrollEvent(object sender, EventArgs e)
        {
            ScrollTriggerDelay();
        }

        /// <summary>
        /// Shared by the scroll and click events and by comboBox2_SelectedIndexChanged. It keeps
        /// the text box, the device and the bar on the same delay.
        /// </summary>
        private void ScrollTriggerDelay()
        {
            int delay = scrollControl_TriggerDelay.trackBar1.Value;
            scrollControl_TriggerDelay.textBoxApply1.Text = delay.ToString();
            global::RMS_UI.CommonDevices.UTDevice.setTriggerDelay = delay;
            global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
            UpdateAScan();
        }

        /// <summary>
        /// Enter stores the typed delay with no range check and without moving the bar, so the next
        /// scroll or click replaces it with the bar's value.
        /// </summary>
        private void scrollControl_TriggerDelay_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Convert.ToInt32 throws for empty or non-numeric text, which leads to the
                    // message box.
                    global::RMS_UI.CommonDevices.UTDevice.setTriggerDelay =
                        Convert.ToInt32(scrollControl_TriggerDelay.textBoxApply1.Text);
                    global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid trigger delay length");
                }
            }
        }

        private void scrollControl_TriggerDelay_OnLeftClickEvent(object sender, EventArgs e)
        {
            ScrollTriggerDelay();
        }

        private void scrollControl_TriggerDelay_OnRightClickEvent(object sender, EventArgs e)
        {
            ScrollTriggerDelay();
        }

        private void scrollControl_TriggerDelay_Load(object sender, EventArgs e)
        {
        }

        private void scrollControl_PulseWidth_OnLeftClickEvent(object sender, EventArgs e)
        {
            ScrollPulseWidth();
        }

        private void scrollControl_PulseWidth_OnRightClickEvent(object sender, EventArgs e)
        {
            ScrollPulseWidth();
        }

        private void scrollControl_PulseWidth_OnScrollEvent(object sender, EventArgs e)
        {
            ScrollPulseWidth();
        }

        /// <summary>
        /// Enter turns a typed width into an index, clamps the index to the bar, and shows the
        /// width that index stands for. The box therefore always shows a width the bar can
        /// represent.
        /// </summary>
        private void scrollControl_PulseWidth_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int typedWidth;
                    try
                    {
                        typedWidth = Convert.ToInt32(scrollControl_PulseWidth.textBoxApply1.Text);
                    }
                    catch (Exception)
                    {
                        // Unreadable text is treated as 0, which then goes through
                        // calcPulseWidthToIndex and the clamp instead of reaching the message box.
                        typedWidth = 0;
                    }
                    int widthIndex = global::RMS_UI.CommonDevices.UTDevice.calcPulseWidthToIndex(typedWidth);
                    // An out-of-range index would make the TrackBar.Value assignment below throw,
                    // so it is clamped first.
                    if (widthIndex > scrollControl_PulseWidth.trackBar1.Maximum)
                    {
                        widthIndex = scrollControl_PulseWidth.trackBar1.Maximum;
                    }
                    if (widthIndex < scrollControl_PulseWidth.trackBar1.Minimum)
                    {
                        widthIndex = scrollControl_PulseWidth.trackBar1.Minimum;
                    }
                    scrollControl_PulseWidth.trackBar1.Value = widthIndex;
                    // Replaces the typed number with the width for the chosen index, rounded to a
                    // whole number.
                    scrollControl_PulseWidth.textBoxApply1.Text =
                        Convert.ToInt32(global::RMS_UI.CommonDevices.UTDevice.calcIndextoPulseWidth(widthIndex)).ToString();
                    global::RMS_UI.CommonDevices.UTDevice.setPulseWidth =
                        scrollControl_PulseWidth.trackBar1.Value;
                    global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                    MessageBox.Show(
                        "Invalid Pulse Width" + global::RMS_UI.Common.CrLf + global::RMS_UI.Common.CrLf
                                              + "Pulse width must be betwenn 530 ns and 50 ns");
                }
            }
        }

        /// <summary>
        /// Also called by SetupProbConfiguration, so changing the probe pushes the current pulse
        /// width to the device and redraws.
        /// </summary>
        private void ScrollPulseWidth()
        {
            int value = scrollControl_PulseWidth.trackBar1.Value;
            // The width for the bar position is turned into a frequency and rounded to two
            // decimals as a float.
            float frequency = (float)Math.Round(
                (float)global::RMS_UI.CommonDevices.UTDevice.calcPulseWidthToFrequency(
                    global::RMS_UI.CommonDevices.UTDevice.calcIndextoPulseWidth(value)),
                2);
            // The box shows the width converted back from the rounded frequency, so it can differ
            // slightly from calcIndextoPulseWidth(value).
            scrollControl_PulseWidth.textBoxApply1.Text =
                global::RMS_UI.CommonDevices.UTDevice.calcFrequencyToPulseWidth(frequency).ToString();
            global::RMS_UI.CommonDevices.UTDevice.setPulseWidth = value;
            global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
            UpdateAScan();
        }

        private void scrollControl_PulseWidth_Load(object sender, EventArgs e)
        {
        }

        private void scrollControl_Gain_OnLeftClickEvent(object sender, EventArgs e)
        {
            ScrollPulseGain();
        }

        private void scrollControl_Gain_OnRightClickEvent(object sender, EventArgs e)
        {
            ScrollPulseGain();
        }

        private void scrollControl_Gain_OnScrollEvent(object sender, EventArgs e)
        {
            ScrollPulseGain();
        }

        private void scrollControl_Gain_KeyUp(object sender, KeyEventArgs e)
        {
            scrollControl_Gain_OnTextBoxKeyUp(sender, e);
        }

        /// <summary>
        /// Enter turns the typed gain into an index and clamps it. If clamping happened, the gain
        /// is replaced by the gain at the limiting index, rounded to one decimal. The gain is then
        /// capped at 80, shown with one decimal, and stored truncated.
        /// </summary>
        protected void scrollControl_Gain_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    float gain = Convert.ToSingle(scrollControl_Gain.textBoxApply1.Text);
                    // The index is found from the gain with its fraction dropped, so "35.7" looks
                    // up the index for 35, while the box still shows 35.7.
                    int gainIndex = global::RMS_UI.CommonDevices.UTDevice.calcGainToIndex((int)gain);
                    if (gainIndex < scrollControl_Gain.trackBar1.Minimum)
                    {
                        gainIndex = scrollControl_Gain.trackBar1.Minimum;
                        gain = (float)Math.Round(global::RMS_UI.CommonDevices.UTDevice.calcIndextoGain(gainIndex), 1);
                    }
                    else if (gainIndex > scrollControl_Gain.trackBar1.Maximum)
                    {
                        gainIndex = scrollControl_Gain.trackBar1.Maximum;
                        gain = (float)Math.Round(global::RMS_UI.CommonDevices.UTDevice.calcIndextoGain(gainIndex), 1);
                    }
                    // The cap is applied after the range clamp. A typed 95 therefore shows as 80.0
                    // and stores 80.
                    if (gain > 80f)
                    {
                        gain = 80f;
                    }
                    scrollControl_Gain.textBoxApply1.Text = Math.Round((decimal)gain, 1)
                        .ToString("N1");
                    scrollControl_Gain.trackBar1.Value = gainIndex;
                    // Truncation stores a whole number. A typed 35.7 is kept as 35 on the device.
                    global::RMS_UI.CommonDevices.UTDevice.setGain = (int)gain;
                    global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid gain value");
                }
            }
        }

        /// <summary>
        /// Shared by the gain scroll and click events. Any exception is swallowed, so a failing
        /// conversion leaves the previous gain in place.
        /// </summary>
        private void ScrollPulseGain()
        {
            try
            {
                scrollControl_Gain.textBoxApply1.Text = Math.Round(
                        global::RMS_UI.CommonDevices.UTDevice.calcIndextoGain(scrollControl_Gain.trackBar1.Value),
                        1)
                    .ToString("N1");
                // UT.UT.CurrentGain is capped at 80, and the text is forced to "80.0" to match.
                UT.UT.CurrentGain = global::RMS_UI.CommonDevices.UTDevice.calcIndextoGain(scrollControl_Gain.trackBar1.Value);
                if (UT.UT.CurrentGain > 80f)
                {
                    UT.UT.CurrentGain = 80f;
                    scrollControl_Gain.textBoxApply1.Text = "80.0";
                }
                // setGain is assigned from calcIndextoGain again rather than from the capped
                // CurrentGain.
                global::RMS_UI.CommonDevices.UTDevice.setGain =
                    global::RMS_UI.CommonDevices.UTDevice.calcIndextoGain(scrollControl_Gain.trackBar1.Value);
                global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                UpdateAScan();
            }
            catch (Exception)
            {
            }
        }

        private void scrollContro_DCOffset_OnLeftClickEvent(object sender, EventArgs e)
        {
            ScrollDCOffset();
        }

        private void scrollContro_DCOffset_OnRightClickEvent(object sender, EventArgs e)
        {
            ScrollDCOffset();
        }

        private void scrollContro_DCOffset_OnScrollEvent(object sender, EventArgs e)
        {
            ScrollDCOffset();
        }

        /// <summary>
        /// The typed offset moves the track bar, from which ScrollDCOffset applies it; a number
        /// outside the track bar's range is refused.
        /// </summary>
        private void scrollContro_DCOffset_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int offset = Convert.ToInt32(scrollContro_DCOffset.textBoxApply1.Text);
                    scrollContro_DCOffset.trackBar1.Value = offset;
                    ScrollDCOffset();
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid DC offset");
                }
            }
        }

        /// <summary>
        /// The DC offset is stored on Common rather than on the device. The text box is refreshed
        /// from the bar, so a value typed through the KeyUp path is echoed back.
        /// </summary>
        private void ScrollDCOffset()
        {
            // This is the same field that ResetSettings reads into the bar, so the bar and Common
            // stay in step.
            global::RMS_UI.Common.DCOffset_new = scrollContro_DCOffset.trackBar1.Value;
            scrollContro_DCOffset.textBoxApply1.Text = scrollContro_DCOffset.trackBar1.Value.ToString();
            global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
            UpdateAScan();
        }

        private void scrollControl_PulseVoltage_OnLeftClickEvent(object sender, EventArgs e)
        {
            ScrollPulseVoltage();
        }

        private void scrollControl_PulseVoltage_OnRightClickEvent(object sender, EventArgs e)
        {
            ScrollPulseVoltage();
        }

        private void scrollControl_PulseVoltage_OnScrollEvent(object sender, EventArgs e)
        {
            ScrollPulseVoltage();
        }

        /// <summary>
        /// The displayed voltage is 0.3 below the value for the index. At 50 V and above it shows no
        /// decimals, below 50 V it shows one. For example, a value of 100.3 shows as "100" and 20.3
        /// shows as "20".
        /// </summary>
        private void ScrollPulseVoltage()
        {
            int scaledIndex;
            decimal shownVoltage = (decimal)global::RMS_UI.CommonDevices.UTDevice.calcIndextoPulseVoltage(
                scrollControl_PulseVoltage.trackBar1.Value);
            shownVoltage -= 0.3m;
            if (shownVoltage >= 50m)
            {
                scrollControl_PulseVoltage.textBoxApply1.Text = shownVoltage.ToString("#");
            }
            else
            {
                scrollControl_PulseVoltage.textBoxApply1.Text = shownVoltage.ToString("#.#");
            }
            // The position is scaled to a 0 to 300 range and truncated. With the Scroll_Maximum of
            // 300 set in InitializeComponent the scale is 1, so position 150 gives 150. With a
            // maximum of 250, position 125 would give 150.
            scaledIndex = (int)((float)Convert.ToInt32(scrollControl_PulseVoltage.trackBar1.Value)
                         / (float)scrollControl_PulseVoltage.trackBar1.Maximum * 300f);
            // The device receives the voltage for the scaled index, without the 0.3 subtraction
            // used for the display.
            global::RMS_UI.CommonDevices.UTDevice.setPulseVoltage =
                global::RMS_UI.CommonDevices.UTDevice.calcIndextoPulseVoltage(scaledIndex);
            global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
            UpdateAScan();
        }

        private void scrollControl_PulseVoltage_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // The typed number is scaled by 300 divided by the bar maximum and truncated.
                    // With a maximum of 300, "120" stays 120. The result is then used both as a
                    // voltage for the index lookup and as the stored voltage.
                    float scaledVoltage = (int)((float)Convert.ToInt32(scrollControl_PulseVoltage.textBoxApply1.Text)
                                      / (float)scrollControl_PulseVoltage.trackBar1.Maximum * 300f);
                    // calcPulseVoltageToIndex maps the voltage to a bar position, which is then
                    // clamped so the TrackBar.Value assignment cannot throw.
                    int voltageIndex = global::RMS_UI.CommonDevices.UTDevice.calcPulseVoltageToIndex(scaledVoltage);
                    if (voltageIndex < scrollControl_PulseVoltage.trackBar1.Minimum)
                    {
                        voltageIndex = scrollControl_PulseVoltage.trackBar1.Minimum;
                    }
                    if (voltageIndex > scrollControl_PulseVoltage.trackBar1.Maximum)
                    {
                        voltageIndex = scrollControl_PulseVoltage.trackBar1.Maximum;
                    }
                    scrollControl_PulseVoltage.trackBar1.Value = voltageIndex;
                    // The box is rewritten from the clamped index, with the same 0.3 subtraction
                    // and formatting as ScrollPulseVoltage.
                    decimal shownVoltage = (decimal)global::RMS_UI.CommonDevices.UTDevice.calcIndextoPulseVoltage(voltageIndex);
                    shownVoltage -= 0.3m;
                    if (shownVoltage >= 50m)
                    {
                        scrollControl_PulseVoltage.textBoxApply1.Text = shownVoltage
                            .ToString("#");
                    }
                    else
                    {
                        scrollControl_PulseVoltage.textBoxApply1.Text = shownVoltage
                            .ToString("#.#");
                    }
                    // The stored voltage is the scaled typed number, not the voltage for the
                    // clamped index shown in the box.
                    global::RMS_UI.CommonDevices.UTDevice.setPulseVoltage = scaledVoltage;
                    global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                }
            }
        }

        private void scrollControl_PRF_OnLeftClickEvent(object sender, EventArgs e)
        {
            ScrollPRF();
        }

        private void scrollControl_PRF_OnRightClickEvent(object sender, EventArgs e)
        {
            ScrollPRF();
        }

        private void scrollControl_PRF_OnScrollEvent(object sender, EventArgs e)
        {
            ScrollPRF();
        }

        /// <summary>
        /// Shared by the scroll and click events. It enforces a floor of 3 even though the bar's
        /// Scroll_Minimum is 0, so position 1 is pushed up to 3 before it is stored.
        /// </summary>
        private void ScrollPRF()
        {
            // Moving the bar here keeps the displayed value and the stored value equal after the
            // floor is applied.
            if (scrollControl_PRF.trackBar1.Value < 3)
            {
                scrollControl_PRF.trackBar1.Value = 3;
            }
            global::RMS_UI.CommonDevices.UTDevice.setPulseRepetitiveFrequency = scrollControl_PRF.trackBar1.Value;
            scrollControl_PRF.textBoxApply1.Text = scrollControl_PRF.trackBar1.Value.ToString();
            global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
            UpdateAScan();
        }

        /// <summary>
        /// Enter stores the typed frequency. This path does not apply the floor of 3 that ScrollPRF
        /// uses, and failures are ignored silently.
        /// </summary>
        private void scrollControl_PRF_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int frequency = Convert.ToInt32(scrollControl_PRF.textBoxApply1.Text);
                    // Setting the bar first means an out-of-range number throws before the device
                    // is written.
                    scrollControl_PRF.trackBar1.Value = frequency;
                    global::RMS_UI.CommonDevices.UTDevice.setPulseRepetitiveFrequency = frequency;
                    global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                }
            }
        }

        private void scrollControl_averaging_OnLeftClickEvent(object sender, EventArgs e)
        {
            ScrollAveraging();
        }

        private void scrollControl_averaging_OnRightClickEvent(object sender, EventArgs e)
        {
            ScrollAveraging();
        }

        private void scrollControl_averaging_OnScrollEvent(object sender, EventArgs e)
        {
            ScrollAveraging();
        }

        /// <summary>
        /// Shared by the averaging scroll and click events. It copies the bar position to the box
        /// and to setAveraging.
        /// </summary>
        private void ScrollAveraging()
        {
            scrollControl_averaging.textBoxApply1.Text = scrollControl_averaging.trackBar1.Value.ToString();
            global::RMS_UI.CommonDevices.UTDevice.setAveraging = scrollControl_averaging.trackBar1.Value;
            global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
            UpdateAScan();
        }

        /// <summary>
        /// Enter stores the typed count. Setting the bar first makes a value outside the bar's
        /// range throw before the device is touched, which leads to the message.
        /// </summary>
        private void scrollControl_averaging_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int averaging = Convert.ToInt32(scrollControl_averaging.textBoxApply1.Text);
                    // With the 1 to 100 range set in InitializeComponent, a typed 150 throws here
                    // and the device keeps its previous count.
                    scrollControl_averaging.trackBar1.Value = averaging;
                    global::RMS_UI.CommonDevices.UTDevice.setAveraging = averaging;
                    global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid Averaging number, valid only between 1 and 100");
                }
            }
        }

        private void UT_Settings_Load(object sender, EventArgs e)
        {
        }

        private void textBoxApply1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter applies a typed material velocity only when it is positive. Non-numeric text is
        /// ignored.
        /// </summary>
        private void textBoxApply1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    float velocity = Convert.ToSingle(textBoxApply1.Text);
                    // Zero and negative values are refused, and the box falls back to
                    // previousVelocity.
                    if (velocity > 0f)
                    {
                        global::RMS_UI.CommonDevices.UTDevice.setMaterialVelocity = velocity;
                        previousVelocity = velocity;
                        global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                    }
                    else
                    {
                        // Rejected input is replaced by the last accepted velocity. The redraw
                        // below still runs.
                        textBoxApply1.Text = previousVelocity.ToString();
                    }
                    UpdateAScan();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Clears DoChecks on the gain control when it loads, overriding the true set in
        /// InitializeComponent.
        /// </summary>
        private void scrollControl_Gain_Load(object sender, EventArgs e)
        {
            scrollControl_Gain.DoChecks = false;
        }

        /// <summary>
        /// Acts only when the selection differs from the device's probe index. The index is cast
        /// straight to UT.UT.ProbeFrequencEnum.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((int)global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex != comboBox3.SelectedIndex)
            {
                global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex = (UT.UT.ProbeFrequencEnum)comboBox3.SelectedIndex;
                SetupProbConfiguration((int)global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex);
                global::RMS_UI.Common.ApplyTheseSettings(true, true, false, false);
                UpdateAScan();
            }
        }

        /// <summary>
        /// Loads the filter cutoffs stored for the probe at SelectedIndex from the static
        /// UT.UT.LowPassFreq and HighPassFreq tables, and refreshes the boxes and prev fields. The
        /// KeyUp handlers and checkBox1_CheckedChanged write to the same tables, so each probe
        /// keeps its own cutoffs. It does not apply the cutoffs itself; both callers call
        /// ApplyTheseSettings afterwards.
        /// </summary>
        public void SetupProbConfiguration(int SelectedIndex)
        {
            // Runs first and applies settings and redraws on its own, so the device sees the pulse
            // width before the new cutoffs.
            ScrollPulseWidth();
            // The table is indexed directly, so SelectedIndex must be a valid probe position or
            // this line throws.
            global::RMS_UI.CommonDevices.UTDevice.set_f_H = UT.UT.LowPassFreq[SelectedIndex];
            textBoxApply2.Text = global::RMS_UI.CommonDevices.UTDevice.set_f_H.ToString();
            prevLPF = global::RMS_UI.CommonDevices.UTDevice.set_f_H;
            global::RMS_UI.CommonDevices.UTDevice.set_f_L = UT.UT.HighPassFreq[SelectedIndex];
            textBoxApply3.Text = global::RMS_UI.CommonDevices.UTDevice.set_f_L.ToString();
            prevHPF = global::RMS_UI.CommonDevices.UTDevice.set_f_L;
            UpdateAScan();
        }

        /// <summary>
        /// Flips the visibility of the filter group together with ShowAdvancedMode.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (ShowAdvancedMode)
            {
                groupBox2.Visible = false;
                ShowAdvancedMode = false;
            }
            else
            {
                groupBox2.Visible = true;
                ShowAdvancedMode = true;
            }
        }

        /// <summary>
        /// Each click creates and shows a new, non-modal FFT_Form.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            FFT_Form fFT_Form = new FFT_Form();
            fFT_Form.Show();
        }

        private void scrollContro_DCOffset_Load(object sender, EventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void scrollControl_flankError_Load(object sender, EventArgs e)
        {
        }

        private void scrollControl_flankError_OnLeftClickEvent(object sender, EventArgs e)
        {
            ScrollFlankError();
        }

        private void scrollControl_flankError_OnRightClickEvent(object sender, EventArgs e)
        {
            ScrollFlankError();
        }

        private void scrollControl_flankError_OnScrollEvent(object sender, EventArgs e)
        {
            ScrollFlankError();
        }

        /// <summary>
        /// Enter stores the typed flank factor without moving the bar. If parsing fails, the box
        /// and the control's Scroll_Value go back to 0, while the device keeps its previous factor.
        /// </summary>
        private void scrollControl_flankError_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int factor = Convert.ToInt32(scrollControl_flankError.textBoxApply1.Text);
                    global::RMS_UI.CommonDevices.UTDevice.setFlankErrorFactor = factor;
                    global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                    // Only the display is reset here. setFlankErrorFactor is changed on the next
                    // scroll or click.
                    MessageBox.Show("Invalid Flank offset");
                    scrollControl_flankError.textBoxApply1.Text = "0";
                    scrollControl_flankError.Scroll_Value = 0;
                }
            }
        }

        /// <summary>
        /// Shared by the flank scroll and click events. The failure path resets the display to 0,
        /// just like the KeyUp handler.
        /// </summary>
        private void ScrollFlankError()
        {
            try
            {
                scrollControl_flankError.textBoxApply1.Text = scrollControl_flankError.trackBar1.Value.ToString();
                global::RMS_UI.CommonDevices.UTDevice.setFlankErrorFactor = scrollControl_flankError.trackBar1.Value;
                global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                UpdateAScan();
            }
            catch (Exception)
            {
                scrollControl_flankError.textBoxApply1.Text = "0";
                scrollControl_flankError.Scroll_Value = 0;
            }
        }

        private void scrollControl_window_size_OnLeftClickEvent(object sender, EventArgs e)
        {
            Scroll_window_size();
        }

        private void scrollControl_window_size_OnRightClickEvent_1(object sender, EventArgs e)
        {
            Scroll_window_size();
        }

        private void scrollControl_window_size_OnScrollEvent_1(object sender, EventArgs e)
        {
            Scroll_window_size();
        }

        /// <summary>
        /// Enter clamps the typed window size to the bar's range before storing it. With the 1 to
        /// 50 range set in InitializeComponent, 80 becomes 50 and 0 becomes 1.
        /// </summary>
        private void scrollControl_window_size_OnTextBoxKeyUp_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int windowSize = Convert.ToInt32(scrollControl_window_size.textBoxApply1.Text);
                    // The value is clamped before the bar assignment below, which would otherwise
                    // throw and show the message.
                    if (windowSize < scrollControl_window_size.trackBar1.Minimum)
                    {
                        windowSize = scrollControl_window_size.trackBar1.Minimum;
                    }
                    if (windowSize > scrollControl_window_size.trackBar1.Maximum)
                    {
                        windowSize = scrollControl_window_size.trackBar1.Maximum;
                    }
                    scrollControl_window_size.trackBar1.Value = windowSize;
                    scrollControl_window_size.textBoxApply1.Text = windowSize.ToString();
                    global::RMS_UI.CommonDevices.UTDevice.setWindowing_size = windowSize;
                    global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                    UpdateAScan();
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid smoothing window size offset");
                }
            }
        }

        /// <summary>
        /// Shared by the window-size scroll and click events. The text box, the device and the bar
        /// end up with the same size.
        /// </summary>
        private void Scroll_window_size()
        {
            scrollControl_window_size.textBoxApply1.Text = scrollControl_window_size.trackBar1.Value.ToString();
            global::RMS_UI.CommonDevices.UTDevice.setWindowing_size = scrollControl_window_size.trackBar1.Value;
            global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
            UpdateAScan();
        }

        private void scrollControl_window_size_Load(object sender, EventArgs e)
        {
        }

        private void scrollControl_window_size_Load_1(object sender, EventArgs e)
        {
        }

        private void scrollControl_DynamicPeakSelection_OnLeftClickEvent(object sender, EventArgs e)
        {
            Scroll_DynamicPeakSelection();
        }

        private void scrollControl_DynamicPeakSelection_OnRightClickEvent(object sender, EventArgs e)
        {
            Scroll_DynamicPeakSelection();
        }

        private void scrollControl_DynamicPeakSelection_OnScrollEvent(object sender, EventArgs e)
        {
            Scroll_DynamicPeakSelection();
        }

        /// <summary>
        /// Enter stores the typed percentage on Common without a range check, without moving the
        /// bar, and without calling ApplyTheseSettings.
        /// </summary>
        private void scrollControl_DynamicPeakSelection_OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Non-numeric text makes Convert.ToInt32 throw, so the redraw is skipped and
                    // the message is shown.
                    global::RMS_UI.Common.UT_DynamicPeakSelection =
                        Convert.ToInt32(scrollControl_DynamicPeakSelection.textBoxApply1.Text);
                    UpdateAScan();
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid percentage");
                }
            }
        }

        /// <summary>
        /// The peak-selection percentage lives on Common, so there is no device write and no apply
        /// call.
        /// </summary>
        private void Scroll_DynamicPeakSelection()
        {
            scrollControl_DynamicPeakSelection.textBoxApply1.Text =
                scrollControl_DynamicPeakSelection.trackBar1.Value.ToString();
            global::RMS_UI.Common.UT_DynamicPeakSelection = scrollControl_DynamicPeakSelection.trackBar1.Value;
            // Keeps the caller's display flag so it can be restored once the redraw is done.
            bool showDynamicPeakSelectionOnAScan = global::RMS_UI.Common.ShowDynamicPeakSelectionOnAScan;
            global::RMS_UI.Common.ShowDynamicPeakSelectionOnAScan = true;
            UpdateAScan();
            // The flag was forced true only for the redraw and the Changed notification raised
            // inside UpdateAScan. It now goes back to its previous value.
            global::RMS_UI.Common.ShowDynamicPeakSelectionOnAScan = showDynamicPeakSelectionOnAScan;
        }

        private void scrollControl_DynamicPeakSelection_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every settings path ends here. Any exception from the A-scan analysis is swallowed, and
        /// the Changed notification is raised afterwards in every case.
        /// </summary>
        private void UpdateAScan()
        {
            try
            {
                // The A-scan child form may not be open, so the redraw runs only when it exists.
                if (global::RMS_UI.Program.ParentForm.ChildForm_AScanForm != null)
                {
                    global::RMS_UI.Program.ParentForm.ChildForm_AScanForm.DrawAscan1.AScanAnalysisAndUpdate(false);
                }
            }
            catch (Exception)
            {
            }
            // Called with null, so OnChanged passes a null EventArgs to subscribers.
            OnChanged(null);
        }

        private void scrollControl_PulseVoltage_Load(object sender, EventArgs e)
        {
        }

        private void scrollControl_averaging_Load(object sender, EventArgs e)
        {
        }

        public void EnableAllOptions(VisibleSettingsOptions EnableControlsOption)
        {
            // The desktop edition, and loading whatever the mode, lock the six controls handled by
            // DesktopEdition_Controls. Capturing in any other mode unlocks them.
            if (global::RMS_UI.SoftwareMode.RMS_StartupMode == global::RMS_UI.RMS_Mode.Desktop_Edition
                || EnableControlsOption == VisibleSettingsOptions.ForLoad)
            {
                DesktopEdition_Controls(false);
            }
            else
            {
                DesktopEdition_Controls(true);
            }
            scrollContro_DCOffset.Enabled = true;
            scrollControl_PRF.Enabled = true;
            scrollControl_averaging.Enabled = true;
            scrollControl_flankError.Enabled = true;
            scrollControl_window_size.Enabled = true;
            // This uses the same rule as comboBox_SmoothType_SelectedIndexChanged: the window-size
            // control is off for Envelope, Envelope_With_Smoothing and None. This overrides the
            // unconditional enable a few lines above.
            if (global::RMS_UI.CommonDevices.UTDevice.setSmoothingType == SmoothingType.Envelope
                || global::RMS_UI.CommonDevices.UTDevice.setSmoothingType == SmoothingType.Envelope_With_Smoothing
                || global::RMS_UI.CommonDevices.UTDevice.setSmoothingType == SmoothingType.None)
            {
                scrollControl_window_size.Enabled = false;
            }
            else
            {
                scrollControl_window_size.Enabled = true;
            }
            scrollControl_DynamicPeakSelection.Enabled = true;
            groupBox3.Enabled = true;
            groupBox5.Enabled = true;
            groupBox2.Enabled = true;
            comboBox3.Enabled = true;
            groupBox1.Enabled = true;
            groupBox_UTTransducerMode.Enabled = true;
        }

        /// <summary>
        /// Locks the controls listed here and nothing else. DC offset, flank, window size, peak
        /// selection, rectification, velocity and the filter group keep whatever state they had.
        /// </summary>
        public void DisableNonLockedAScanOptions()
        {
            scrollControl_BufferLength.Enabled = false;
            scrollControl_TriggerDelay.Enabled = false;
            scrollControl_PulseWidth.Enabled = false;
            scrollControl_Gain.Enabled = false;
            scrollControl_PulseVoltage.Enabled = false;
            scrollControl_PRF.Enabled = false;
            scrollControl_averaging.Enabled = false;
            comboBox3.Enabled = false;
            groupBox4.Enabled = false;
            groupBox_UTTransducerMode.Enabled = false;
        }

        private void groupBox5_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// These two handlers do not test Checked. A switch between the buttons raises
        /// CheckedChanged on both, so each one stores its value, applies and redraws.
        /// </summary>
        private void radioButton2_CheckedChanged_1(object sender, EventArgs e)
        {
            global::RMS_UI.CommonDevices.UTDevice.setHardware_HPF = 1;
            global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
            UpdateAScan();
        }

        private void radioButton1_CheckedChanged_1(object sender, EventArgs e)
        {
            global::RMS_UI.CommonDevices.UTDevice.setHardware_HPF = 0;
            global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
            UpdateAScan();
        }

        /// <summary>
        /// The logic is inverted because checkBox1 means "disable filters". Passing true unchecks
        /// it. The CheckedChanged handler runs only when the box's state actually changes.
        /// </summary>
        public void SetSoftwareFilter(bool Enable)
        {
            if (!Enable)
            {
                checkBox1.Checked = true;
            }
            else
            {
                checkBox1.Checked = false;
            }
        }

        /// <summary>
        /// A checked box disables the cutoff inputs and forces 25000 and 0 with the flag cleared.
        /// An unchecked box restores the prev cutoffs, sets the flag and saves them into the
        /// current probe's tables. Exceptions are swallowed.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The prev fields are left untouched while the box is checked, so the user's
                // cutoffs survive a round trip off and on.
                if (checkBox1.Checked)
                {
                    label3.Enabled = false;
                    label4.Enabled = false;
                    label5.Enabled = false;
                    label6.Enabled = false;
                    textBoxApply2.Enabled = false;
                    textBoxApply3.Enabled = false;
                    // These are the pair that ResetSettings recognises as "filters disabled" when
                    // the software filter flag is set.
                    global::RMS_UI.CommonDevices.UTDevice.set_f_H = Convert.ToInt32(25000);
                    global::RMS_UI.CommonDevices.UTDevice.set_f_L = Convert.ToInt32(0);
                    global::RMS_UI.CommonDevices.UTDevice.setSoftwareFilterOn = 0;
                }
                else
                {
                    label3.Enabled = true;
                    label4.Enabled = true;
                    label5.Enabled = true;
                    label6.Enabled = true;
                    textBoxApply2.Enabled = true;
                    textBoxApply3.Enabled = true;
                    // Convert.ToInt32 rounds the double prev fields to whole numbers.
                    global::RMS_UI.CommonDevices.UTDevice.set_f_H = Convert.ToInt32(prevLPF);
                    global::RMS_UI.CommonDevices.UTDevice.set_f_L = Convert.ToInt32(prevHPF);
                    global::RMS_UI.CommonDevices.UTDevice.setSoftwareFilterOn = 1;
                    // Writing the restored cutoffs into the per-probe tables keeps
                    // SetupProbConfiguration consistent with what is now active.
                    UT.UT.LowPassFreq[(int)global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex] =
                        global::RMS_UI.CommonDevices.UTDevice.set_f_H;
                    UT.UT.HighPassFreq[(int)global::RMS_UI.CommonDevices.UTDevice.ProbeFrequencyIndex] =
                        global::RMS_UI.CommonDevices.UTDevice.set_f_L;
                }
                // Runs in both branches, so the device sees the new cutoffs and the new flag
                // before the redraw.
                global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                UpdateAScan();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The grass filter flag is kept on Common, and ApplyTheseSettings is not called. The
        /// rainbow B-scan is rebuilt only when the C-scan form is open and that view is switched
        /// on.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            global::RMS_UI.Common.GrassFilteringEnabled = checkBox2.Checked;
            // Checking the form for null first prevents the refresh call on a closed C-scan form.
            if (global::RMS_UI.Program.ParentForm.ChildForm_CScanForm != null
                && global::RMS_UI.Common.Show_BScan_Rainbow)
            {
                global::RMS_UI.Program.ParentForm.ChildForm_CScanForm.RefreshRainbowBScan();
            }
            UpdateAScan();
        }

        /// <summary>
        /// Acts only on a real change and casts the selected position straight to SmoothingType.
        /// See FillSmoothingTypeCombobox for how the positions line up with the enum.
        /// </summary>
        private void comboBox_SmoothType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((int)global::RMS_UI.CommonDevices.UTDevice.setSmoothingType != comboBox_SmoothType.SelectedIndex)
            {
                global::RMS_UI.CommonDevices.UTDevice.setSmoothingType =
                    (SmoothingType)comboBox_SmoothType.SelectedIndex;
                // The window-size control is disabled for these three types. Every other type
                // enables it.
                if (global::RMS_UI.CommonDevices.UTDevice.setSmoothingType == SmoothingType.Envelope
                    || global::RMS_UI.CommonDevices.UTDevice.setSmoothingType
                    == SmoothingType.Envelope_With_Smoothing
                    || global::RMS_UI.CommonDevices.UTDevice.setSmoothingType == SmoothingType.None)
                {
                    scrollControl_window_size.Enabled = false;
                }
                else
                {
                    scrollControl_window_size.Enabled = true;
                }
                global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                UpdateAScan();
            }
        }

        /// <summary>
        /// Sets the envelope mode on the device and redraws without calling ApplyTheseSettings. The
        /// check box is hidden in InitializeComponent.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                global::RMS_UI.CommonDevices.UTDevice.setEnvelopeUTSignal = EnvelopeType.EnvelopeOn;
            }
            else
            {
                global::RMS_UI.CommonDevices.UTDevice.setEnvelopeUTSignal = EnvelopeType.EnvelopeOff;
            }
            UpdateAScan();
        }

        /// <summary>
        /// Puts the reanalysis settings back to a fixed state: first rectifier entry, filters
        /// disabled, grass filter off, smoothing at list position 4, and DC offset at the bar
        /// maximum. It then applies and redraws through ScrollDCOffset.
        /// </summary>
        public void DefaultSettingsForReanalysis()
        {
            global::RMS_UI.CommonDevices.UTDevice.setRectifier = 0;
            comboBox1.SelectedIndex = 0;
            if (!checkBox1.Checked)
            {
                checkBox1.Checked = true;
            }
            // CheckedChanged fires only on a real change. The direct call makes sure the cutoffs
            // and flag are written even when the box was already checked, so the handler can run
            // twice.
            checkBox1_CheckedChanged(this, new EventArgs());
            global::RMS_UI.Common.GrassFilteringEnabled = false;
            if (checkBox2.Checked)
            {
                checkBox2.Checked = false;
            }
            checkBox2_CheckedChanged(this, new EventArgs());
            // Position 4 refers to whichever SmoothingType name FillSmoothingTypeCombobox put
            // fifth. Setting it raises the smoothing handler, and the line below writes the same
            // value again.
            comboBox_SmoothType.SelectedIndex = 4;
            global::RMS_UI.CommonDevices.UTDevice.setSmoothingType = (SmoothingType)comboBox_SmoothType.SelectedIndex;
            // The Scroll_Maximum for DC offset set in InitializeComponent is 0, so this sets an
            // offset of 0.
            scrollContro_DCOffset.trackBar1.Value = scrollContro_DCOffset.trackBar1.Maximum;
            global::RMS_UI.Common.DCOffset_new = scrollContro_DCOffset.trackBar1.Value;
            ScrollDCOffset();
        }

        /// <summary>
        /// Stores the mode, then ticks Single for 0 and Dual for any other value. Ticking a button
        /// that was not already ticked runs its handler, which calls back with 0 or 1 and applies.
        /// A Mode of 2 therefore ends as 1 when Dual was not already ticked, and stays 2 when it
        /// was.
        /// </summary>
        public void SetTransducerMode(int Mode)
        {
            global::RMS_UI.CommonDevices.UTDevice.UTCrystalType = Mode;
            // The radio handlers call back into this method, but the button they tick is already
            // checked, so no second CheckedChanged is raised and the recursion stops there.
            if (global::RMS_UI.CommonDevices.UTDevice.UTCrystalType == 0)
            {
                radioButton4.Checked = true;
            }
            else
            {
                radioButton3.Checked = true;
            }
        }

        /// <summary>
        /// Acts only for the button being ticked, so the one being cleared does not apply the other
        /// mode.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked)
            {
                SetTransducerMode(0);
                global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                UpdateAScan();
            }
        }

        private void radioButton3_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                SetTransducerMode(1);
                global::RMS_UI.Common.ApplyTheseSettings(true, false, false, false);
                UpdateAScan();
            }
        }

        private void flowLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the components container when disposing; child controls are handled by the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every child control, sets its ranges and text, and connects the event handlers.
        /// The Scroll_Minimum and Scroll_Maximum values set here are the limits that the clamping
        /// code elsewhere relies on, so a change to a range here shifts the clamp results in the
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxApply8 = new RMS_UI.TextBoxApply();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxApply7 = new RMS_UI.TextBoxApply();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxApply4 = new RMS_UI.TextBoxApply();
            this.textBoxApply6 = new RMS_UI.TextBoxApply();
            this.label14 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.trackBar9 = new System.Windows.Forms.TrackBar();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxApply17 = new RMS_UI.TextBoxApply();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textBoxApply2 = new RMS_UI.TextBoxApply();
            this.textBoxApply3 = new RMS_UI.TextBoxApply();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.scrollControl_BufferLength = new RMS_UI.ScrollControl();
            this.scrollControl_Gain = new RMS_UI.ScrollControl();
            this.scrollControl_TriggerDelay = new RMS_UI.ScrollControl();
            this.scrollControl_flankError = new RMS_UI.ScrollControl();
            this.scrollControl_PulseWidth = new RMS_UI.ScrollControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.comboBox_SmoothType = new System.Windows.Forms.ComboBox();
            this.scrollControl_window_size = new RMS_UI.ScrollControl();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.scrollContro_DCOffset = new RMS_UI.ScrollControl();
            this.scrollControl_PulseVoltage = new RMS_UI.ScrollControl();
            this.scrollControl_PRF = new RMS_UI.ScrollControl();
            this.scrollControl_averaging = new RMS_UI.ScrollControl();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxApply1 = new RMS_UI.TextBoxApply();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox_UTTransducerMode = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.scrollControl_DynamicPeakSelection = new RMS_UI.ScrollControl();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar9)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox_UTTransducerMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Full Rectification",
            "+ive Half Rectification",
            "-ive Half Rectification",
            "RF"});
            this.comboBox1.Location = new System.Drawing.Point(5, 23);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(216, 21);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(200, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "kHz";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(200, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "kHz";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(4, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "High-pass Filter";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(4, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Low-pass Filter";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Location = new System.Drawing.Point(204, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(23, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "mm";
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "120  (50MHz sampling rate)",
            "240  (25MHz sampling rate)",
            "480  (12.5MHz sampling rate)",
            "960  (6.25MHz sampling rate)"});
            this.comboBox2.Location = new System.Drawing.Point(4, 21);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(191, 21);
            this.comboBox2.TabIndex = 4;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.button2);
            this.panel6.Controls.Add(this.button1);
            this.panel6.Controls.Add(this.textBoxApply8);
            this.panel6.Controls.Add(this.label15);
            this.panel6.Controls.Add(this.textBoxApply7);
            this.panel6.Controls.Add(this.label13);
            this.panel6.Controls.Add(this.textBoxApply4);
            this.panel6.Controls.Add(this.textBoxApply6);
            this.panel6.Controls.Add(this.label14);
            this.panel6.Location = new System.Drawing.Point(3, 56);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(245, 156);
            this.panel6.TabIndex = 11;
            this.panel6.Paint += new System.Windows.Forms.PaintEventHandler(this.panel6_Paint);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(134, 128);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 22);
            this.button2.TabIndex = 20;
            this.button2.Text = "Clear Text";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(134, 87);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 35);
            this.button1.TabIndex = 19;
            this.button1.Text = "Apply";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxApply8
            // 
            this.textBoxApply8.InitialString = "UNASSIGNED";
            this.textBoxApply8.Location = new System.Drawing.Point(3, 2);
            this.textBoxApply8.Multiline = true;
            this.textBoxApply8.Name = "textBoxApply8";
            this.textBoxApply8.ShowRedBeforeEnter = true;
            this.textBoxApply8.Size = new System.Drawing.Size(83, 153);
            this.textBoxApply8.TabIndex = 18;
            this.textBoxApply8.Text = "UNASSIGNED";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(89, 64);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 13);
            this.label15.TabIndex = 17;
            this.label15.Text = "lParam";
            // 
            // textBoxApply7
            // 
            this.textBoxApply7.InitialString = "UNASSIGNED";
            this.textBoxApply7.Location = new System.Drawing.Point(134, 61);
            this.textBoxApply7.Name = "textBoxApply7";
            this.textBoxApply7.ShowRedBeforeEnter = true;
            this.textBoxApply7.Size = new System.Drawing.Size(100, 20);
            this.textBoxApply7.TabIndex = 16;
            this.textBoxApply7.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(89, 38);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "wParam";
            // 
            // textBoxApply4
            // 
            this.textBoxApply4.InitialString = "UNASSIGNED";
            this.textBoxApply4.Location = new System.Drawing.Point(134, 35);
            this.textBoxApply4.Name = "textBoxApply4";
            this.textBoxApply4.ShowRedBeforeEnter = true;
            this.textBoxApply4.Size = new System.Drawing.Size(100, 20);
            this.textBoxApply4.TabIndex = 12;
            this.textBoxApply4.Text = "0";
            // 
            // textBoxApply6
            // 
            this.textBoxApply6.InitialString = "UNASSIGNED";
            this.textBoxApply6.Location = new System.Drawing.Point(134, 10);
            this.textBoxApply6.Name = "textBoxApply6";
            this.textBoxApply6.ShowRedBeforeEnter = true;
            this.textBoxApply6.Size = new System.Drawing.Size(100, 20);
            this.textBoxApply6.TabIndex = 10;
            this.textBoxApply6.Text = "1000";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(89, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(34, 13);
            this.label14.TabIndex = 11;
            this.label14.Text = "Mode";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.trackBar9);
            this.panel5.Controls.Add(this.label30);
            this.panel5.Controls.Add(this.textBoxApply17);
            this.panel5.Controls.Add(this.label31);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(372, 53);
            this.panel5.TabIndex = 16;
            // 
            // trackBar9
            // 
            this.trackBar9.LargeChange = 10;
            this.trackBar9.Location = new System.Drawing.Point(133, 5);
            this.trackBar9.Maximum = 12;
            this.trackBar9.Minimum = 6;
            this.trackBar9.Name = "trackBar9";
            this.trackBar9.Size = new System.Drawing.Size(106, 45);
            this.trackBar9.TabIndex = 9;
            this.trackBar9.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar9.Value = 12;
            this.trackBar9.Scroll += new System.EventHandler(this.trackBar9_Scroll);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label30.Location = new System.Drawing.Point(319, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(45, 13);
            this.label30.TabIndex = 8;
            this.label30.Text = "samples";
            // 
            // textBoxApply17
            // 
            this.textBoxApply17.Enabled = false;
            this.textBoxApply17.InitialString = "UNASSIGNED";
            this.textBoxApply17.Location = new System.Drawing.Point(245, 17);
            this.textBoxApply17.Name = "textBoxApply17";
            this.textBoxApply17.ShowRedBeforeEnter = true;
            this.textBoxApply17.Size = new System.Drawing.Size(70, 20);
            this.textBoxApply17.TabIndex = 4;
            this.textBoxApply17.Text = "UNASSIGNED";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label31.Location = new System.Drawing.Point(6, 20);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(129, 13);
            this.label31.TabIndex = 5;
            this.label31.Text = "Signal Capture Resolution";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox3);
            this.groupBox2.Controls.Add(this.checkBox2);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textBoxApply2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.textBoxApply3);
            this.groupBox2.Location = new System.Drawing.Point(240, 215);
            this.groupBox2.MinimumSize = new System.Drawing.Size(230, 65);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(1);
            this.groupBox2.Size = new System.Drawing.Size(230, 111);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Signal Filter";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(127, 82);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(101, 17);
            this.checkBox3.TabIndex = 13;
            this.checkBox3.Text = "Show Envelope";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Visible = false;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(4, 86);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(143, 17);
            this.checkBox2.TabIndex = 11;
            this.checkBox2.Text = "Enable Grass Level Filter";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(4, 59);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(212, 17);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "Disable High Pass and Low Pass Filters";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // textBoxApply2
            // 
            this.textBoxApply2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxApply2.InitialString = "UNASSIGNED";
            this.textBoxApply2.Location = new System.Drawing.Point(88, 14);
            this.textBoxApply2.Name = "textBoxApply2";
            this.textBoxApply2.ShowRedBeforeEnter = true;
            this.textBoxApply2.Size = new System.Drawing.Size(105, 20);
            this.textBoxApply2.TabIndex = 4;
            this.textBoxApply2.Text = "UNASSIGNED";
            this.textBoxApply2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            this.textBoxApply2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyUp);
            // 
            // textBoxApply3
            // 
            this.textBoxApply3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxApply3.InitialString = "UNASSIGNED";
            this.textBoxApply3.Location = new System.Drawing.Point(88, 36);
            this.textBoxApply3.Name = "textBoxApply3";
            this.textBoxApply3.ShowRedBeforeEnter = true;
            this.textBoxApply3.Size = new System.Drawing.Size(105, 20);
            this.textBoxApply3.TabIndex = 6;
            this.textBoxApply3.Text = "UNASSIGNED";
            this.textBoxApply3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            this.textBoxApply3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox3_KeyUp);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBox1);
            this.groupBox3.Location = new System.Drawing.Point(4, 332);
            this.groupBox3.MinimumSize = new System.Drawing.Size(230, 65);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(1);
            this.groupBox3.Size = new System.Drawing.Size(230, 65);
            this.groupBox3.TabIndex = 28;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Signal Rectification";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.comboBox2);
            this.groupBox4.Location = new System.Drawing.Point(476, 215);
            this.groupBox4.MinimumSize = new System.Drawing.Size(230, 65);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(1);
            this.groupBox4.Size = new System.Drawing.Size(230, 65);
            this.groupBox4.TabIndex = 29;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Maximum A-Scan range (at 6m/s)";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flowLayoutPanel1.Controls.Add(this.scrollControl_BufferLength);
            this.flowLayoutPanel1.Controls.Add(this.scrollControl_Gain);
            this.flowLayoutPanel1.Controls.Add(this.scrollControl_TriggerDelay);
            this.flowLayoutPanel1.Controls.Add(this.scrollControl_flankError);
            this.flowLayoutPanel1.Controls.Add(this.scrollControl_PulseWidth);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox5);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            this.flowLayoutPanel1.Controls.Add(this.groupBox4);
            this.flowLayoutPanel1.Controls.Add(this.groupBox3);
            this.flowLayoutPanel1.Controls.Add(this.scrollContro_DCOffset);
            this.flowLayoutPanel1.Controls.Add(this.scrollControl_PulseVoltage);
            this.flowLayoutPanel1.Controls.Add(this.scrollControl_PRF);
            this.flowLayoutPanel1.Controls.Add(this.scrollControl_averaging);
            this.flowLayoutPanel1.Controls.Add(this.button4);
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox6);
            this.flowLayoutPanel1.Controls.Add(this.groupBox_UTTransducerMode);
            this.flowLayoutPanel1.Controls.Add(this.scrollControl_DynamicPeakSelection);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(898, 536);
            this.flowLayoutPanel1.TabIndex = 30;
            this.flowLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.flowLayoutPanel1_Paint);
            // 
            // scrollControl_BufferLength
            // 
            this.scrollControl_BufferLength.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_BufferLength.DoChecks = true;
            this.scrollControl_BufferLength.EnableTextBox = true;
            this.scrollControl_BufferLength.Location = new System.Drawing.Point(4, 4);
            this.scrollControl_BufferLength.MaximumSize = new System.Drawing.Size(500, 71);
            this.scrollControl_BufferLength.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_BufferLength.Name = "scrollControl_BufferLength";
            this.scrollControl_BufferLength.Output = 0D;
            this.scrollControl_BufferLength.Padding = new System.Windows.Forms.Padding(1);
            this.scrollControl_BufferLength.Scroll_LargeChange = 1;
            this.scrollControl_BufferLength.Scroll_Maximum = 20;
            this.scrollControl_BufferLength.Scroll_Minimum = 4;
            this.scrollControl_BufferLength.Scroll_Multiplier = 100;
            this.scrollControl_BufferLength.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scrollControl_BufferLength.Scroll_SmallChange = 1;
            this.scrollControl_BufferLength.Scroll_TickFrequency = 6;
            this.scrollControl_BufferLength.Scroll_Value = 20;
            this.scrollControl_BufferLength.Show_TextBox = false;
            this.scrollControl_BufferLength.Size = new System.Drawing.Size(230, 71);
            this.scrollControl_BufferLength.TabIndex = 19;
            this.scrollControl_BufferLength.TextBoxText = "2000";
            this.scrollControl_BufferLength.Title = "Range";
            this.scrollControl_BufferLength.ToopTipText = "Change the time/distance scale of the A-Scan signal";
            this.scrollControl_BufferLength.Units = "";
            this.scrollControl_BufferLength.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl1_OnScrollEvent);
            this.scrollControl_BufferLength.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl1_OnLeftClickEvent);
            this.scrollControl_BufferLength.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl1_OnRightClickEvent);
            this.scrollControl_BufferLength.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl1_OnTextBoxKeyUp);
            this.scrollControl_BufferLength.Load += new System.EventHandler(this.scrollControl1_Load);
            // 
            // scrollControl_Gain
            // 
            this.scrollControl_Gain.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_Gain.DoChecks = true;
            this.scrollControl_Gain.EnableTextBox = true;
            this.scrollControl_Gain.Location = new System.Drawing.Point(240, 4);
            this.scrollControl_Gain.MaximumSize = new System.Drawing.Size(500, 61);
            this.scrollControl_Gain.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_Gain.Name = "scrollControl_Gain";
            this.scrollControl_Gain.Output = 0D;
            this.scrollControl_Gain.Padding = new System.Windows.Forms.Padding(1);
            this.scrollControl_Gain.Scroll_LargeChange = 20;
            this.scrollControl_Gain.Scroll_Maximum = 1023;
            this.scrollControl_Gain.Scroll_Minimum = 10;
            this.scrollControl_Gain.Scroll_Multiplier = 1;
            this.scrollControl_Gain.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scrollControl_Gain.Scroll_SmallChange = 5;
            this.scrollControl_Gain.Scroll_TickFrequency = 100;
            this.scrollControl_Gain.Scroll_Value = 10;
            this.scrollControl_Gain.Show_TextBox = true;
            this.scrollControl_Gain.Size = new System.Drawing.Size(230, 65);
            this.scrollControl_Gain.TabIndex = 22;
            this.scrollControl_Gain.TextBoxText = "";
            this.scrollControl_Gain.Title = "Gain";
            this.scrollControl_Gain.ToopTipText = "A-Scan signal strength adjustment of the A-Scan";
            this.scrollControl_Gain.Units = "dB";
            this.scrollControl_Gain.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl_Gain_OnScrollEvent);
            this.scrollControl_Gain.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl_Gain_OnLeftClickEvent);
            this.scrollControl_Gain.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl_Gain_OnRightClickEvent);
            this.scrollControl_Gain.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl_Gain_OnTextBoxKeyUp);
            this.scrollControl_Gain.Load += new System.EventHandler(this.scrollControl_Gain_Load);
            // 
            // scrollControl_TriggerDelay
            // 
            this.scrollControl_TriggerDelay.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_TriggerDelay.DoChecks = true;
            this.scrollControl_TriggerDelay.EnableTextBox = true;
            this.scrollControl_TriggerDelay.Location = new System.Drawing.Point(476, 4);
            this.scrollControl_TriggerDelay.MaximumSize = new System.Drawing.Size(500, 61);
            this.scrollControl_TriggerDelay.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_TriggerDelay.Name = "scrollControl_TriggerDelay";
            this.scrollControl_TriggerDelay.Output = 0D;
            this.scrollControl_TriggerDelay.Padding = new System.Windows.Forms.Padding(1);
            this.scrollControl_TriggerDelay.Scroll_LargeChange = 100;
            this.scrollControl_TriggerDelay.Scroll_Maximum = 6000;
            this.scrollControl_TriggerDelay.Scroll_Minimum = 2;
            this.scrollControl_TriggerDelay.Scroll_Multiplier = 1;
            this.scrollControl_TriggerDelay.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scrollControl_TriggerDelay.Scroll_SmallChange = 10;
            this.scrollControl_TriggerDelay.Scroll_TickFrequency = 1000;
            this.scrollControl_TriggerDelay.Scroll_Value = 2;
            this.scrollControl_TriggerDelay.Show_TextBox = true;
            this.scrollControl_TriggerDelay.Size = new System.Drawing.Size(230, 65);
            this.scrollControl_TriggerDelay.TabIndex = 20;
            this.scrollControl_TriggerDelay.TextBoxText = "2";
            this.scrollControl_TriggerDelay.Title = "Delay";
            this.scrollControl_TriggerDelay.ToopTipText = "Adjusts the time-base delay of the signal";
            this.scrollControl_TriggerDelay.Units = "samples";
            this.scrollControl_TriggerDelay.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl_TriggerDelay_OnScrollEvent);
            this.scrollControl_TriggerDelay.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl_TriggerDelay_OnLeftClickEvent);
            this.scrollControl_TriggerDelay.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl_TriggerDelay_OnRightClickEvent);
            this.scrollControl_TriggerDelay.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl_TriggerDelay_OnTextBoxKeyUp);
            this.scrollControl_TriggerDelay.Load += new System.EventHandler(this.scrollControl_TriggerDelay_Load);
            // 
            // scrollControl_flankError
            // 
            this.scrollControl_flankError.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_flankError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.scrollControl_flankError.DoChecks = true;
            this.scrollControl_flankError.EnableTextBox = true;
            this.scrollControl_flankError.Location = new System.Drawing.Point(4, 81);
            this.scrollControl_flankError.MaximumSize = new System.Drawing.Size(500, 61);
            this.scrollControl_flankError.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_flankError.Name = "scrollControl_flankError";
            this.scrollControl_flankError.Output = 0D;
            this.scrollControl_flankError.Padding = new System.Windows.Forms.Padding(1);
            this.scrollControl_flankError.Scroll_LargeChange = 5;
            this.scrollControl_flankError.Scroll_Maximum = 200;
            this.scrollControl_flankError.Scroll_Minimum = -200;
            this.scrollControl_flankError.Scroll_Multiplier = 1;
            this.scrollControl_flankError.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scrollControl_flankError.Scroll_SmallChange = 1;
            this.scrollControl_flankError.Scroll_TickFrequency = 20;
            this.scrollControl_flankError.Scroll_Value = 0;
            this.scrollControl_flankError.Show_TextBox = true;
            this.scrollControl_flankError.Size = new System.Drawing.Size(230, 65);
            this.scrollControl_flankError.TabIndex = 34;
            this.scrollControl_flankError.TextBoxText = "";
            this.scrollControl_flankError.Title = "Flank Adjustment";
            this.scrollControl_flankError.ToopTipText = "Adusts the flank offset of the reference signal";
            this.scrollControl_flankError.Units = "";
            this.scrollControl_flankError.Visible = false;
            this.scrollControl_flankError.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl_flankError_OnScrollEvent);
            this.scrollControl_flankError.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl_flankError_OnLeftClickEvent);
            this.scrollControl_flankError.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl_flankError_OnRightClickEvent);
            this.scrollControl_flankError.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl_flankError_OnTextBoxKeyUp);
            this.scrollControl_flankError.Load += new System.EventHandler(this.scrollControl_flankError_Load);
            // 
            // scrollControl_PulseWidth
            // 
            this.scrollControl_PulseWidth.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_PulseWidth.DoChecks = false;
            this.scrollControl_PulseWidth.EnableTextBox = true;
            this.scrollControl_PulseWidth.Location = new System.Drawing.Point(240, 81);
            this.scrollControl_PulseWidth.MaximumSize = new System.Drawing.Size(500, 61);
            this.scrollControl_PulseWidth.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_PulseWidth.Name = "scrollControl_PulseWidth";
            this.scrollControl_PulseWidth.Output = 0D;
            this.scrollControl_PulseWidth.Padding = new System.Windows.Forms.Padding(1);
            this.scrollControl_PulseWidth.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.scrollControl_PulseWidth.Scroll_LargeChange = 1;
            this.scrollControl_PulseWidth.Scroll_Maximum = 25;
            this.scrollControl_PulseWidth.Scroll_Minimum = 1;
            this.scrollControl_PulseWidth.Scroll_Multiplier = 1;
            this.scrollControl_PulseWidth.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.scrollControl_PulseWidth.Scroll_SmallChange = 1;
            this.scrollControl_PulseWidth.Scroll_TickFrequency = 1;
            this.scrollControl_PulseWidth.Scroll_Value = 2;
            this.scrollControl_PulseWidth.Show_TextBox = true;
            this.scrollControl_PulseWidth.Size = new System.Drawing.Size(230, 65);
            this.scrollControl_PulseWidth.TabIndex = 21;
            this.scrollControl_PulseWidth.TextBoxText = "";
            this.scrollControl_PulseWidth.Title = "Pulse Width";
            this.scrollControl_PulseWidth.ToopTipText = "Pulse width of the UT crystal";
            this.scrollControl_PulseWidth.Units = "ns";
            this.scrollControl_PulseWidth.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl_PulseWidth_OnScrollEvent);
            this.scrollControl_PulseWidth.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl_PulseWidth_OnLeftClickEvent);
            this.scrollControl_PulseWidth.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl_PulseWidth_OnRightClickEvent);
            this.scrollControl_PulseWidth.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl_PulseWidth_OnTextBoxKeyUp);
            this.scrollControl_PulseWidth.Load += new System.EventHandler(this.scrollControl_PulseWidth_Load);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox7);
            this.panel1.Controls.Add(this.scrollControl_window_size);
            this.panel1.Location = new System.Drawing.Point(476, 81);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 128);
            this.panel1.TabIndex = 38;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.comboBox_SmoothType);
            this.groupBox7.Location = new System.Drawing.Point(3, 61);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(227, 64);
            this.groupBox7.TabIndex = 12;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Smoothing Type";
            // 
            // comboBox_SmoothType
            // 
            this.comboBox_SmoothType.FormattingEnabled = true;
            this.comboBox_SmoothType.Location = new System.Drawing.Point(6, 19);
            this.comboBox_SmoothType.Name = "comboBox_SmoothType";
            this.comboBox_SmoothType.Size = new System.Drawing.Size(210, 21);
            this.comboBox_SmoothType.TabIndex = 12;
            this.comboBox_SmoothType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SmoothType_SelectedIndexChanged);
            // 
            // scrollControl_window_size
            // 
            this.scrollControl_window_size.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_window_size.DoChecks = false;
            this.scrollControl_window_size.EnableTextBox = true;
            this.scrollControl_window_size.Location = new System.Drawing.Point(0, 3);
            this.scrollControl_window_size.MaximumSize = new System.Drawing.Size(500, 71);
            this.scrollControl_window_size.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_window_size.Name = "scrollControl_window_size";
            this.scrollControl_window_size.Output = 0D;
            this.scrollControl_window_size.Scroll_LargeChange = 5;
            this.scrollControl_window_size.Scroll_Maximum = 50;
            this.scrollControl_window_size.Scroll_Minimum = 1;
            this.scrollControl_window_size.Scroll_Multiplier = 1;
            this.scrollControl_window_size.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scrollControl_window_size.Scroll_SmallChange = 1;
            this.scrollControl_window_size.Scroll_TickFrequency = 10;
            this.scrollControl_window_size.Scroll_Value = 2;
            this.scrollControl_window_size.Show_TextBox = true;
            this.scrollControl_window_size.Size = new System.Drawing.Size(230, 71);
            this.scrollControl_window_size.TabIndex = 35;
            this.scrollControl_window_size.TextBoxText = "";
            this.scrollControl_window_size.Title = "Smoothing Window Size";
            this.scrollControl_window_size.ToopTipText = "Allow\'s smoothing of signal; essentially a low pass filter";
            this.scrollControl_window_size.Units = "";
            this.scrollControl_window_size.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl_window_size_OnScrollEvent_1);
            this.scrollControl_window_size.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl_window_size_OnLeftClickEvent);
            this.scrollControl_window_size.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl_window_size_OnRightClickEvent_1);
            this.scrollControl_window_size.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl_window_size_OnTextBoxKeyUp_1);
            this.scrollControl_window_size.Load += new System.EventHandler(this.scrollControl_window_size_Load_1);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.button3);
            this.groupBox5.Controls.Add(this.comboBox3);
            this.groupBox5.Location = new System.Drawing.Point(4, 215);
            this.groupBox5.MinimumSize = new System.Drawing.Size(230, 65);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(1);
            this.groupBox5.Size = new System.Drawing.Size(230, 65);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Probe Frequency";
            this.groupBox5.Enter += new System.EventHandler(this.groupBox5_Enter);
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.Location = new System.Drawing.Point(164, 12);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(65, 47);
            this.button3.TabIndex = 12;
            this.button3.Text = "Advanced Mode";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // comboBox3
            // 
            this.comboBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "2.5",
            "5",
            "5",
            "5",
            "10"});
            this.comboBox3.Location = new System.Drawing.Point(1, 21);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(161, 21);
            this.comboBox3.TabIndex = 5;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // scrollContro_DCOffset
            // 
            this.scrollContro_DCOffset.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollContro_DCOffset.DoChecks = true;
            this.scrollContro_DCOffset.EnableTextBox = true;
            this.scrollContro_DCOffset.Location = new System.Drawing.Point(240, 332);
            this.scrollContro_DCOffset.MaximumSize = new System.Drawing.Size(500, 61);
            this.scrollContro_DCOffset.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollContro_DCOffset.Name = "scrollContro_DCOffset";
            this.scrollContro_DCOffset.Output = 0D;
            this.scrollContro_DCOffset.Padding = new System.Windows.Forms.Padding(1);
            this.scrollContro_DCOffset.Scroll_LargeChange = 10;
            this.scrollContro_DCOffset.Scroll_Maximum = 0;
            this.scrollContro_DCOffset.Scroll_Minimum = -127;
            this.scrollContro_DCOffset.Scroll_Multiplier = 1;
            this.scrollContro_DCOffset.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scrollContro_DCOffset.Scroll_SmallChange = 1;
            this.scrollContro_DCOffset.Scroll_TickFrequency = 10;
            this.scrollContro_DCOffset.Scroll_Value = 0;
            this.scrollContro_DCOffset.Show_TextBox = true;
            this.scrollContro_DCOffset.Size = new System.Drawing.Size(230, 65);
            this.scrollContro_DCOffset.TabIndex = 23;
            this.scrollContro_DCOffset.TextBoxText = "";
            this.scrollContro_DCOffset.Title = "DC Offset";
            this.scrollContro_DCOffset.ToopTipText = "Vertical D.C. offset of the A-Scan signal.  Entered as a negative number between -" +
    "127 and 0.";
            this.scrollContro_DCOffset.Units = "";
            this.scrollContro_DCOffset.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollContro_DCOffset_OnScrollEvent);
            this.scrollContro_DCOffset.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollContro_DCOffset_OnLeftClickEvent);
            this.scrollContro_DCOffset.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollContro_DCOffset_OnRightClickEvent);
            this.scrollContro_DCOffset.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollContro_DCOffset_OnTextBoxKeyUp);
            this.scrollContro_DCOffset.Load += new System.EventHandler(this.scrollContro_DCOffset_Load);
            // 
            // scrollControl_PulseVoltage
            // 
            this.scrollControl_PulseVoltage.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_PulseVoltage.DoChecks = true;
            this.scrollControl_PulseVoltage.EnableTextBox = true;
            this.scrollControl_PulseVoltage.Location = new System.Drawing.Point(476, 332);
            this.scrollControl_PulseVoltage.MaximumSize = new System.Drawing.Size(500, 61);
            this.scrollControl_PulseVoltage.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_PulseVoltage.Name = "scrollControl_PulseVoltage";
            this.scrollControl_PulseVoltage.Output = 0D;
            this.scrollControl_PulseVoltage.Padding = new System.Windows.Forms.Padding(1);
            this.scrollControl_PulseVoltage.Scroll_LargeChange = 5;
            this.scrollControl_PulseVoltage.Scroll_Maximum = 300;
            this.scrollControl_PulseVoltage.Scroll_Minimum = 0;
            this.scrollControl_PulseVoltage.Scroll_Multiplier = 1;
            this.scrollControl_PulseVoltage.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.scrollControl_PulseVoltage.Scroll_SmallChange = 1;
            this.scrollControl_PulseVoltage.Scroll_TickFrequency = 10;
            this.scrollControl_PulseVoltage.Scroll_Value = 0;
            this.scrollControl_PulseVoltage.Show_TextBox = true;
            this.scrollControl_PulseVoltage.Size = new System.Drawing.Size(230, 65);
            this.scrollControl_PulseVoltage.TabIndex = 24;
            this.scrollControl_PulseVoltage.TextBoxText = "";
            this.scrollControl_PulseVoltage.Title = "Pulse Voltage";
            this.scrollControl_PulseVoltage.ToopTipText = "Strength of the pulse voltage to the UT crystal";
            this.scrollControl_PulseVoltage.Units = "V";
            this.scrollControl_PulseVoltage.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl_PulseVoltage_OnScrollEvent);
            this.scrollControl_PulseVoltage.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl_PulseVoltage_OnLeftClickEvent);
            this.scrollControl_PulseVoltage.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl_PulseVoltage_OnRightClickEvent);
            this.scrollControl_PulseVoltage.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl_PulseVoltage_OnTextBoxKeyUp);
            this.scrollControl_PulseVoltage.Load += new System.EventHandler(this.scrollControl_PulseVoltage_Load);
            // 
            // scrollControl_PRF
            // 
            this.scrollControl_PRF.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_PRF.DoChecks = true;
            this.scrollControl_PRF.EnableTextBox = true;
            this.scrollControl_PRF.Location = new System.Drawing.Point(4, 403);
            this.scrollControl_PRF.MaximumSize = new System.Drawing.Size(500, 61);
            this.scrollControl_PRF.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_PRF.Name = "scrollControl_PRF";
            this.scrollControl_PRF.Output = 0D;
            this.scrollControl_PRF.Padding = new System.Windows.Forms.Padding(1);
            this.scrollControl_PRF.Scroll_LargeChange = 5;
            this.scrollControl_PRF.Scroll_Maximum = 1000;
            this.scrollControl_PRF.Scroll_Minimum = 0;
            this.scrollControl_PRF.Scroll_Multiplier = 1;
            this.scrollControl_PRF.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scrollControl_PRF.Scroll_SmallChange = 1;
            this.scrollControl_PRF.Scroll_TickFrequency = 100;
            this.scrollControl_PRF.Scroll_Value = 0;
            this.scrollControl_PRF.Show_TextBox = true;
            this.scrollControl_PRF.Size = new System.Drawing.Size(230, 65);
            this.scrollControl_PRF.TabIndex = 25;
            this.scrollControl_PRF.TextBoxText = "";
            this.scrollControl_PRF.Title = "Pulse Repetitive Frequency";
            this.scrollControl_PRF.ToopTipText = "No information";
            this.scrollControl_PRF.Units = "scans";
            this.scrollControl_PRF.Visible = false;
            this.scrollControl_PRF.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl_PRF_OnScrollEvent);
            this.scrollControl_PRF.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl_PRF_OnLeftClickEvent);
            this.scrollControl_PRF.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl_PRF_OnRightClickEvent);
            this.scrollControl_PRF.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl_PRF_OnTextBoxKeyUp);
            // 
            // scrollControl_averaging
            // 
            this.scrollControl_averaging.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_averaging.DoChecks = true;
            this.scrollControl_averaging.EnableTextBox = true;
            this.scrollControl_averaging.Location = new System.Drawing.Point(240, 403);
            this.scrollControl_averaging.MaximumSize = new System.Drawing.Size(500, 61);
            this.scrollControl_averaging.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_averaging.Name = "scrollControl_averaging";
            this.scrollControl_averaging.Output = 0D;
            this.scrollControl_averaging.Padding = new System.Windows.Forms.Padding(1);
            this.scrollControl_averaging.Scroll_LargeChange = 5;
            this.scrollControl_averaging.Scroll_Maximum = 100;
            this.scrollControl_averaging.Scroll_Minimum = 1;
            this.scrollControl_averaging.Scroll_Multiplier = 1;
            this.scrollControl_averaging.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scrollControl_averaging.Scroll_SmallChange = 1;
            this.scrollControl_averaging.Scroll_TickFrequency = 10;
            this.scrollControl_averaging.Scroll_Value = 1;
            this.scrollControl_averaging.Show_TextBox = true;
            this.scrollControl_averaging.Size = new System.Drawing.Size(230, 65);
            this.scrollControl_averaging.TabIndex = 26;
            this.scrollControl_averaging.TextBoxText = "";
            this.scrollControl_averaging.Title = "Averaging";
            this.scrollControl_averaging.ToopTipText = "Number of A-Scans to average before display";
            this.scrollControl_averaging.Units = "scans";
            this.scrollControl_averaging.Visible = false;
            this.scrollControl_averaging.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl_averaging_OnScrollEvent);
            this.scrollControl_averaging.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl_averaging_OnLeftClickEvent);
            this.scrollControl_averaging.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl_averaging_OnRightClickEvent);
            this.scrollControl_averaging.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl_averaging_OnTextBoxKeyUp);
            this.scrollControl_averaging.Load += new System.EventHandler(this.scrollControl_averaging_Load);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(476, 403);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(93, 65);
            this.button4.TabIndex = 33;
            this.button4.Text = "FFT";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxApply1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(575, 403);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(114, 65);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Material Velocity";
            this.groupBox1.Visible = false;
            // 
            // textBoxApply1
            // 
            this.textBoxApply1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxApply1.InitialString = "UNASSIGNED";
            this.textBoxApply1.Location = new System.Drawing.Point(6, 28);
            this.textBoxApply1.Name = "textBoxApply1";
            this.textBoxApply1.ShowRedBeforeEnter = true;
            this.textBoxApply1.Size = new System.Drawing.Size(57, 20);
            this.textBoxApply1.TabIndex = 2;
            this.textBoxApply1.Text = "UNASSIGNED";
            this.textBoxApply1.TextChanged += new System.EventHandler(this.textBoxApply1_TextChanged);
            this.textBoxApply1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxApply1_KeyUp);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(69, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "mm/us";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.radioButton2);
            this.groupBox6.Controls.Add(this.radioButton1);
            this.groupBox6.Location = new System.Drawing.Point(4, 474);
            this.groupBox6.MinimumSize = new System.Drawing.Size(230, 65);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(230, 65);
            this.groupBox6.TabIndex = 37;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Hardware High-pass filter";
            this.groupBox6.Visible = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(134, 32);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(65, 17);
            this.radioButton2.TabIndex = 11;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "600 kHz";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged_1);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(27, 32);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(59, 17);
            this.radioButton1.TabIndex = 10;
            this.radioButton1.Text = "12 kHz";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged_1);
            // 
            // groupBox_UTTransducerMode
            // 
            this.groupBox_UTTransducerMode.Controls.Add(this.radioButton3);
            this.groupBox_UTTransducerMode.Controls.Add(this.radioButton4);
            this.groupBox_UTTransducerMode.Location = new System.Drawing.Point(240, 474);
            this.groupBox_UTTransducerMode.MinimumSize = new System.Drawing.Size(230, 65);
            this.groupBox_UTTransducerMode.Name = "groupBox_UTTransducerMode";
            this.groupBox_UTTransducerMode.Size = new System.Drawing.Size(230, 65);
            this.groupBox_UTTransducerMode.TabIndex = 39;
            this.groupBox_UTTransducerMode.TabStop = false;
            this.groupBox_UTTransducerMode.Text = "Transducer Mode";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(134, 32);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(47, 17);
            this.radioButton3.TabIndex = 11;
            this.radioButton3.Text = "Dual";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged_1);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Checked = true;
            this.radioButton4.Location = new System.Drawing.Point(34, 32);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(54, 17);
            this.radioButton4.TabIndex = 10;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Single";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // scrollControl_DynamicPeakSelection
            // 
            this.scrollControl_DynamicPeakSelection.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.scrollControl_DynamicPeakSelection.DoChecks = true;
            this.scrollControl_DynamicPeakSelection.EnableTextBox = true;
            this.scrollControl_DynamicPeakSelection.Location = new System.Drawing.Point(476, 474);
            this.scrollControl_DynamicPeakSelection.MaximumSize = new System.Drawing.Size(500, 61);
            this.scrollControl_DynamicPeakSelection.MinimumSize = new System.Drawing.Size(230, 65);
            this.scrollControl_DynamicPeakSelection.Name = "scrollControl_DynamicPeakSelection";
            this.scrollControl_DynamicPeakSelection.Output = 0D;
            this.scrollControl_DynamicPeakSelection.Padding = new System.Windows.Forms.Padding(1);
            this.scrollControl_DynamicPeakSelection.Scroll_LargeChange = 10;
            this.scrollControl_DynamicPeakSelection.Scroll_Maximum = 100;
            this.scrollControl_DynamicPeakSelection.Scroll_Minimum = 0;
            this.scrollControl_DynamicPeakSelection.Scroll_Multiplier = 1;
            this.scrollControl_DynamicPeakSelection.Scroll_RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scrollControl_DynamicPeakSelection.Scroll_SmallChange = 1;
            this.scrollControl_DynamicPeakSelection.Scroll_TickFrequency = 10;
            this.scrollControl_DynamicPeakSelection.Scroll_Value = 10;
            this.scrollControl_DynamicPeakSelection.Show_TextBox = true;
            this.scrollControl_DynamicPeakSelection.Size = new System.Drawing.Size(230, 65);
            this.scrollControl_DynamicPeakSelection.TabIndex = 36;
            this.scrollControl_DynamicPeakSelection.TextBoxText = "10";
            this.scrollControl_DynamicPeakSelection.Title = "Dynamic Peak Selection (DPS)";
            this.scrollControl_DynamicPeakSelection.ToopTipText = "Uses the left-most peak found from the desired percentage of the maximum peak fou" +
    "nd";
            this.scrollControl_DynamicPeakSelection.Units = "% below maximum peak";
            this.scrollControl_DynamicPeakSelection.Visible = false;
            this.scrollControl_DynamicPeakSelection.OnScrollEvent += new RMS_UI.ScrollControl.ScollTrackBar(this.scrollControl_DynamicPeakSelection_OnScrollEvent);
            this.scrollControl_DynamicPeakSelection.OnLeftClickEvent += new RMS_UI.ScrollControl.LeftButtonClick(this.scrollControl_DynamicPeakSelection_OnLeftClickEvent);
            this.scrollControl_DynamicPeakSelection.OnRightClickEvent += new RMS_UI.ScrollControl.RightButtonClick(this.scrollControl_DynamicPeakSelection_OnRightClickEvent);
            this.scrollControl_DynamicPeakSelection.OnTextBoxKeyUp += new RMS_UI.ScrollControl.TextBoxKeyUp(this.scrollControl_DynamicPeakSelection_OnTextBoxKeyUp);
            this.scrollControl_DynamicPeakSelection.Load += new System.EventHandler(this.scrollControl_DynamicPeakSelection_Load);
            // 
            // UT_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel6);
            this.Name = "UT_Settings";
            this.Size = new System.Drawing.Size(901, 536);
            this.Load += new System.EventHandler(this.UT_Settings_Load);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar9)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox_UTTransducerMode.ResumeLayout(false);
            this.groupBox_UTTransducerMode.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
