/*
 * Walks the user through a three-step motor calibration: drive the RMS forward by a typed
 * distance, enter the distance it really moved to get a ratio, then optionally drive it back. Text
 * boxes are filled through one shared NumPad that opens on MouseUp, writes its number into
 * whichever box opened it, and then removes its own event handlers. Steps share state through
 * Common static fields: step 1 sets MotorCalibration_DistanceToTravel, step 2 sets
 * DistanceTravelled and MotorRatio, and step 3 reads all three. Long moves are polled in busy
 * loops that call Application.DoEvents, so a second click on the same button can run while the
 * first is still looping and stop the crawler. Show and ShowDialog reset a one-shot flag so the
 * next Activated refills the fields, and Paint lays out the bottom buttons from DialogButtons.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using static FTDI_USB.RMSbase;
using RMS_UI.UI;

namespace RMS_UI.Forms
{
    public partial class MotorCalibrationTouch : Form
    {
        /// <summary>
        /// Paint copies this into label_Title on every repaint, so a new Title only appears after
        /// the next repaint.
        /// </summary>
        private string _title = "";
        /// <summary>
        /// Set by ShowDialog or Show; Paint uses it to lay out the bottom buttons, and the click
        /// handlers use it to choose SelectedOption.
        /// </summary>
        MessageBoxButtons DialogButtons = MessageBoxButtons.OKCancel;
        /// <summary>
        /// Returned by ShowDialog; only the two bottom button handlers change it, so it keeps its
        /// value between dialogs.
        /// </summary>
        DialogResult SelectedOption = DialogResult.Cancel;
        ThemeControls _theme = new ThemeControls();

        /// <summary>
        /// Copy of DistanceToTravel taken when a step 1 run ends; the reverse button label is built
        /// from it, and it is 0 until the first run.
        /// </summary>
        private double TempDistance = 0;
        /// <summary>
        /// Shared between a running poll loop and a later click on the same button; the loop checks
        /// it after each DoEvents and stops the crawler when it is false.
        /// </summary>
        private bool TractorsMoving = false;

        /// <summary>
        /// Prefix for the reverse button label; the computed distance is appended to it.
        /// </summary>
        string ReverseButtonString = "Reverse RMS by ";

        /// <summary>
        /// Hold the last text accepted for each box, updated after a successful run or ratio
        /// calculation.
        /// </summary>
        string Previous_textBox_Y_Travel_Distance = "";
        string Previous_textBox_Measured_Distance = "";
        /// <summary>
        /// Upper entry limit passed to the NumPad for the travel distance box; the lower limit is
        /// 0.
        /// </summary>
        float ScanLimitin_mm = 8000f;
        float ScanLimitMeasuredin_mm = 9000f;
        /// <summary>
        /// One NumPad instance is reused for both text boxes and re-parented to this form each time
        /// it opens.
        /// </summary>
        NumPad.NumPad numPad = new NumPad.NumPad();
        /// <summary>
        /// Box that receives the NumPad result; set each time the NumPad opens.
        /// </summary>
        System.Windows.Forms.Control FocusedTextBox = null;
        /// <summary>
        /// True only while the measured distance box owns the NumPad, so that its result also
        /// recalculates the ratio.
        /// </summary>
        bool ApplyMeasuredValue = false;
        /// <summary>
        /// One-shot guard for Activated; cleared by Show and ShowDialog so that each showing
        /// reloads the fields once.
        /// </summary>
        bool CalibrationFieldsLoaded = false;

        public delegate void closeNumpadEvent();

        /// <summary>
        /// Raised by the OK button after Close.
        /// </summary>
        public event closeNumpadEvent OnCloseNumpadEvent;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        // initializes the MessageFormTouch window; Sets the colors by using the theme controls. Extracts the EXE icon for windows form.
        public MotorCalibrationTouch()
        {
            // Must run first because the theme colours below are assigned to controls created
            // here.
            InitializeComponent();

            //Set Colours
            label_Title.BackColor = _theme.colour_Hatch1;
            this.BackColor = _theme.colour_Grey_Dark;

            //Icon
            this.Icon = Icon.ExtractAssociatedIcon(Assembly.GetExecutingAssembly().Location);
        }

        //Callback function once the main form has beed made visisble
        //Populate the calibration data
        private void MotorCalibrationTouch_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the form regains focus. Only the first activation after
            // showing refills the travel distance, clears the measurement and ratio, and locks steps 2 and 3.
            if (CalibrationFieldsLoaded)
                return;
            // Set before the fields are filled so that later activations, such as returning from a
            // MessageBox, leave the user's entries alone.
            CalibrationFieldsLoaded = true;
            // The stored distance is formatted in the current measurement unit for display.
            this.textBox_Y_Travel_Distance.Text = Utilities.DisplayMesurment((decimal)Common.MotorCalibration_DistanceToTravel, true, false).ToString();
            this.textBox_Measured_Distance.Text = "";
            setRatioText("");

            // Label distance is TempDistance divided by the ratio, truncated to an int; for
            // example 1000 with ratio 1.25 gives 800. TempDistance is 0 before any run, so the
            // label starts at the formatted value of 0.
            this.button3D_ReverseRMSCal.Text_Button = ReverseButtonString + Utilities.DisplayMesurment((decimal)(int)(TempDistance * (1 / Common.MotorCalibration_MotorRatio)), true, false).ToString();
            this.button3D_ReverseRMSCal.Enabled = false;

            Previous_textBox_Y_Travel_Distance = this.textBox_Y_Travel_Distance.Text;
            Previous_textBox_Measured_Distance = this.textBox_Measured_Distance.Text;

            // Replaces the designer's "mm" with the current unit string so both boxes match the
            // display setting.
            this.label_Dist_Unit.Text = Common.MeasurmentCurrentString;
            this.label_Measure_Unit.Text = Common.MeasurmentCurrentString;

            // Steps 2 and 3 stay locked until a step 1 run ends and a ratio has been applied.
            this.panel_Step2.Enabled = false;
            this.panel_Step3.Enabled = false;
        }

        private void setRatioText(string str)
        {
            // Every ratio display goes through here so the prefix stays the same.
            label_CalRatio.Text = "Calculate Calibration ratio : " + str;
        }

        /// <summary>
        /// Format the user form as dialogslightly differently to popups
        /// </summary>
        /// <param name="Title_initial"></param>
        /// <param name="buttons"></param>
        /// <returns></returns>
        public DialogResult ShowDialog(string Title_initial, MessageBoxButtons buttons)
        {
            // Only these four button sets are copied; any other value leaves DialogButtons as it
            // was.
            Title = Title_initial;
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    DialogButtons = MessageBoxButtons.OK;
                    break;
                case MessageBoxButtons.OKCancel:
                    DialogButtons = MessageBoxButtons.OKCancel;
                    break;
                case MessageBoxButtons.YesNo:
                    DialogButtons = MessageBoxButtons.YesNo;
                    break;
                case MessageBoxButtons.RetryCancel:
                    DialogButtons = MessageBoxButtons.RetryCancel;
                    break;
            }

            // Cleared so the Activated event that follows reloads the calibration fields.
            CalibrationFieldsLoaded = false;
            // Blocks until Close runs, and then returns whatever the button handlers stored.
            base.ShowDialog();
            return SelectedOption;
        }

        public void Show(string Title_initial, bool ShowWaitBar)
        {
            Title = Title_initial;
            // AbortRetryIgnore reaches Paint's default case, which hides both bottom buttons.
            DialogButtons = MessageBoxButtons.AbortRetryIgnore;
            CalibrationFieldsLoaded = false;

            base.Show();
            // Refresh forces an immediate repaint so the title and button layout appear before
            // BringToFront.
            this.Refresh();
            this.BringToFront();
        }

        /// <summary>
        /// This method tests for multiple lines in a String
        /// </summary>
        /// <param name="str">A String to be tested</param>
        /// <returns>Returns true if there is more than one line in the String</returns>
        private bool StringHasMultiLines(string str)
        {
            // Blank entries are removed, so text containing only trailing or repeated newlines
            // counts as one line; an empty string gives 0 and returns false.
            if (str.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Count() > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This method replaces reserved chars in the input String with their RTF equivlants
        /// </summary>
        /// <param name="input">A String with reserved and non reserved chars to be converted to RTF format</param>
        /// <returns>A String safe to write to an RTF Object</returns>
        private string ConvertString2RTF(string input)
        {
            StringBuilder backslashed = new StringBuilder(input);
            // Backslashes are escaped first; otherwise the backslashes added in front of braces
            // would be doubled as well.
            backslashed.Replace(@"\", @"\\");
            backslashed.Replace("{", @"\{");
            backslashed.Replace("}", @"\}");

            StringBuilder returnVal = new StringBuilder();

            int index;
            string fString = backslashed.ToString();
            for (index = 0; index < fString.Length; index++)
            {
                char c = fString[index];

                if (c <= 127)
                    returnVal.Append(c);
                else
                    returnVal.Append("\\u" + Convert.ToUInt32(c) + "?");

            }

            return returnVal.ToString();
        }

        //Paint the buttons based on the form inputs
        //Draw a border around the window
        private void MessageFormTouch_Paint(object sender, PaintEventArgs e)
        {
            // The title and the whole button layout are rebuilt on each repaint from Title and
            // DialogButtons.
            this.label_Title.Text = Title;

            button3D_1.Visible = true;
            button3D_2.Visible = true;

            // Resets the span so that a layout used earlier, in which the OK button spanned three
            // columns, is undone.
            this.tableLayoutPanel1.SetColumnSpan(button3D_1, 1);
            switch (DialogButtons)
            {
                case MessageBoxButtons.OK:
                    // With only OK, the first button spans all three columns and fills the row.
                    this.tableLayoutPanel1.SetColumnSpan(button3D_1, 3);
                    button3D_1.Text_Button = "OK";
                    button3D_2.Visible = false;
                    break;
                case MessageBoxButtons.OKCancel:
                    button3D_1.Text_Button = "OK";
                    button3D_2.Text_Button = "Cancel";
                    button3D_2.Visible = true;
                    break;
                case MessageBoxButtons.YesNo:
                    button3D_1.Text_Button = "Yes";
                    button3D_2.Text_Button = "No";
                    button3D_2.Visible = true;
                    break;
                case MessageBoxButtons.RetryCancel:
                    button3D_1.Text_Button = "Retry";
                    button3D_2.Text_Button = "Cancel";
                    button3D_2.Visible = true;
                    break;
                default:
                    button3D_1.Visible = false;
                    button3D_2.Visible = false;
                    break;
            }

            this.tableLayoutPanel1.Refresh();

            // The form has no border style, so a 2-pixel black rectangle is drawn around its edge.
            using (SolidBrush b = new SolidBrush(Color.Black))
            using (Pen p = new Pen(b, 2))
                e.Graphics.DrawRectangle(p, new Rectangle(0, 0, this.Width, this.Height));
        }

        //Returns a valid response based on what the user clicks
        private void button3D_1_Click(object sender, EventArgs e)
        {
            // OK and OKCancel map to OK, and YesNo maps to Yes; any other set leaves
            // SelectedOption unchanged.
            switch (DialogButtons)
            {
                case MessageBoxButtons.OK:
                case MessageBoxButtons.OKCancel:
                    SelectedOption = DialogResult.OK;
                    break;
                case MessageBoxButtons.YesNo:
                    SelectedOption = DialogResult.Yes;
                    break;
            }
            Close();
            // Raised after Close, so subscribers run once the form is already closing.
            OnCloseNumpadEvent.Invoke();
        }

        //Returns a valid response based on what the user clicks
        private void button3D_2_Click(object sender, EventArgs e)
        {
            // OKCancel maps to Cancel and YesNo maps to No; any other set keeps the previous
            // SelectedOption.
            switch (DialogButtons)
            {
                case MessageBoxButtons.OKCancel:
                    SelectedOption = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.YesNo:
                    SelectedOption = DialogResult.No;
                    break;
            }
            Close();
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        //Cleanly exit the window
        private void button3D_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        //Not needed
        private void label4_Click(object sender, EventArgs e)
        {

        }

        //Step 1
        //Wait for system to be ready then calibrate the motors
        //Keep checking if the motors are done calibrating
        //Stop the motors if needed using TractorsMoving
        private void button3D_RunRMS_Click(object sender, EventArgs e)
        {
            //Start/Stop Calibration
            if (Common.DoCalibration)
            {
                // DoCalibration true means an earlier click is still inside its poll loop below;
                // clearing TractorsMoving makes that loop stop the crawler and break.
                button3D_RunRMS.Text_Button = "Run RMS";
                TractorsMoving = false;
            }
            else
            {
                //Get Out if unit not connected
                if ((Common.RMS_Available == false))
                {
                    // Stops before anything moves and marks the unit as not calibrated.
                    MessageBox.Show("RMS unavailable, please check connections", Common.ApplicationName + ": ");
                    Common.AlreadyCalibrated = false;
                    return;
                }
                try
                {
                    // Set before parsing the distance; if parsing throws, the catch clears it
                    // again.
                    Common.DoCalibration = true;
                    button3D_RunRMS.Text_Button = "Stop";
                    // Convert.ToDecimal throws on non-numeric text, which is reported by the catch
                    // below; the parsed value is stored in mm.
                    Common.MotorCalibration_DistanceToTravel = (double)Utilities.ConvertMesurmentToMM(Convert.ToDecimal(this.textBox_Y_Travel_Distance.Text), false);

                    Previous_textBox_Y_Travel_Distance = this.textBox_Y_Travel_Distance.Text;

                    //Setup RMS parameters
                    CommonDevices.RMSProcedures.WaitForRMSToBeReady();
                    CommonDevices.RMScrawler.WaitReady();
                    // Speed is set between two WaitReady calls so that each command is sent only
                    // when the crawler is idle.
                    CommonDevices.RMScrawler.SetTractorSpeed(400);
                    CommonDevices.RMScrawler.WaitReady();
                    Common.RMSinUSE = false;

                    //Calibrate Tractors
                    TractorsMoving = true;
                    // The distance is truncated to whole mm before the run starts.
                    CommonDevices.RMSProcedures.RMS_CalibrateTractors((int)Common.MotorCalibration_DistanceToTravel);

                    //Loop until tractors stop calibrating
                    while (CommonDevices.RMScrawler.Ready() == RMSConnection.Busy)
                    {
                        // Pumps the message queue so the Stop click can run inside this loop and
                        // clear TractorsMoving.
                        Application.DoEvents();

                        //if User pressed the Stop button
                        if (TractorsMoving == false)
                        {
                            // Stop sequence: power cycle, stop any nudge, then reset the head
                            // before leaving the loop.
                            CommonDevices.CBProcedures.PowerCycle();
                            CommonDevices.RMScrawler.RMS_NudgeScanHead_Stop();
                            CommonDevices.RMScrawler.Resethead();
                            Application.DoEvents();
                            break;
                        }
                    }

                    // Reached both when the run finishes and when it is stopped; in both cases
                    // step 2 opens and the old measurement is cleared.
                    Common.DoCalibration = false;
                    TempDistance = Common.MotorCalibration_DistanceToTravel;
                    this.Cursor = Cursors.Default;

                    this.panel_Step2.Enabled = true;
                    this.textBox_Measured_Distance.Text = "";
                    // Ratio is reset to 1 so that a new measurement has to be entered; with 1, the
                    // reverse label equals the travel distance.
                    Common.MotorCalibration_MotorRatio = 1;
                    button3D_RunRMS.Text_Button = "Run RMS";
                }
                catch (Exception)
                {
                    Common.DoCalibration = false;
                    button3D_RunRMS.Text_Button = "Run RMS";
                    MessageBox.Show("Please enter a valid distance measure in mm");
                }
            }
        }


        /// <summary>
        /// Saves the settings through SaveDefaultSettings, then shows the ratio already worked out
        /// by CalculateCalibrationFactor and opens step 3.
        /// </summary>
        private void button3D_ApplyCalRatio_Click(object sender, EventArgs e)
        {
            SaveDefaultSettings _savesettings = new SaveDefaultSettings();
            _savesettings.SaveSettings();

            setRatioText(Common.MotorCalibration_MotorRatio.ToString());
            button3D_ReverseRMSCal.Text_Button = ReverseButtonString + Utilities.DisplayMesurment((decimal)(int)(TempDistance * (1 / Common.MotorCalibration_MotorRatio)), true, false).ToString();

            this.panel_Step3.Enabled = true;
        }

        //Step 3
        //Stop if already returning, else
        //Wait until RMS is ready
        //Start returning the tractors
        //Keep checking until the return is finished
        private void button3D_ReverseRMSCal_Click(object sender, EventArgs e)
        {
            //Stop recalibration if still doing it
            if (Common.StillCalibrating)
            {
                // StillCalibrating true means an earlier click is still in the loop below; this
                // click restores the label and clears TractorsMoving so that loop stops the
                // crawler.
                button3D_ReverseRMSCal.Text_Button = ReverseButtonString + Utilities.DisplayMesurment((decimal)(int)(TempDistance * (1 / Common.MotorCalibration_MotorRatio)), true, false).ToString();
                TractorsMoving = false;
                Application.DoEvents();
                Common.StillCalibrating = false;
                Common.RMSinUSE = false;
                return;
            }

            //Actually Recalibrate
            TractorsMoving = true;

            CommonDevices.RMSProcedures.WaitForRMSToBeReady();
            // Set before the move starts so that a click arriving during the loop takes the stop
            // branch above.
            Common.StillCalibrating = true;
            // Sends measured distance times ratio, which returns the intended distance: for a 1000
            // mm target and 800 mm measured, the ratio is 1.25 and 800 × 1.25 = 1000.
            CommonDevices.RMSProcedures.RMS_ReturnTractorsAfterCalibration((int)(Common.MotorCalibration_DistanceTravelled * Common.MotorCalibration_MotorRatio));
            button3D_ReverseRMSCal.Text_Button = "Stop";

            //Keep Doing calibration
            while (CommonDevices.RMScrawler.Ready() == RMSConnection.Busy)
            {
                Application.DoEvents();

                //if User pressed the Stop button
                if (TractorsMoving == false)
                {
                    CommonDevices.CBProcedures.PowerCycle();
                    CommonDevices.RMScrawler.RMS_NudgeScanHead_Stop();
                    CommonDevices.RMScrawler.Resethead();
                    Application.DoEvents();
                    break;
                }
            }
            // Runs whether the return finished or was stopped, and releases the shared flags.
            TractorsMoving = false;
            this.Cursor = Cursors.Default;
            Common.StillCalibrating = false;
            Common.RMSinUSE = false;
            this.button3D_ReverseRMSCal.Text_Button = ReverseButtonString + Utilities.DisplayMesurment((decimal)(int)(TempDistance * (1 / Common.MotorCalibration_MotorRatio)), true, false).ToString();
            // Disabled after one return; CalculateCalibrationFactor enables it again when a new
            // ratio is worked out.
            button3D_ReverseRMSCal.Enabled = false;
        }

        //Opens the numpad to collect user input
        private void textBox_Y_Travel_Distance_MouseUp(object sender, MouseEventArgs e)
        {
            // Travel entries only fill the box, within 0 to ScanLimitin_mm.
            ApplyMeasuredValue = false;
            StartNumPad((TextBox)sender, this, ScanLimitin_mm, 0);
        }

        //Configure the numpad based on the Title, MaxEntry and MinEntry parameters
        private void StartNumPad(Control sender, ContainerControl ParentForm, float MaxLimit, float MinLimit)
        {
            // Posted with BeginInvoke, so the NumPad opens after this MouseUp handler returns. The
            // handlers added here are removed by NumPad_Hide, giving one subscription for each
            // time the pad opens.
            InvokeUI(new Action(delegate ()
            {
                FocusedTextBox = (sender as Control);
                numPad.MaxEntryLimit = MaxLimit;
                numPad.MinEntryLimit = MinLimit;
                numPad.Visible = true;
                numPad.Parent = ParentForm;
                numPad.TitleLabel = sender.Name;
                // The context line shows the current text with "mm" unless the display type is
                // inches.
                numPad.ContextLabel = "Current Value: " + (sender as TextBox).Text + " " + Common.MMString;
                if (Common.MeasurmentDisplayType == Common.Measurment.Inches)
                {
                    numPad.ContextLabel = "Current Value: " + (sender as TextBox).Text + " " + Common.InchString;
                }
                numPad.ClearNumber();
                // Centres the pad within the parent form.
                numPad.Left = (ParentForm.Width / 2) - (numPad.Width / 2);
                numPad.Top = (ParentForm.Height / 2) - (numPad.Height / 2);
                numPad.BringToFront();
                numPad.OnNewStringAvailableEvent += NumPad_OnNewStringAvailableEvent;
                numPad.OnCloseNumpadEvent += NumPad_OnCloseNumpadEvent;
            }));
        }

        //Close the numpad on button click event
        private void NumPad_OnCloseNumpadEvent()
        {
            NumPad_Hide();
        }

        //Apply the numpads string then close the numpad
        private void NumPad_OnNewStringAvailableEvent(float Number)
        {
            // The text written here is parsed again by Convert.ToDecimal when the ratio is
            // calculated or a run starts.
            FocusedTextBox.Text = Number.ToString();
            NumPad_Hide();

            // Only the measured distance box recalculates the ratio once a value is accepted.
            if (ApplyMeasuredValue)
            {
                CalculateCalibrationFactor();
            }
        }

        //Clean up numpad events and ensure they don't save in memory
        private void NumPad_Hide()
        {
            InvokeUI(new Action(delegate ()
            {
                // Hiding is also posted to the UI thread; the repaint removes the pad's image
                // before the handlers are removed.
                numPad.Visible = false;
                this.Refresh();
                Application.DoEvents();

                try
                {
                    numPad.OnNewStringAvailableEvent -= NumPad_OnNewStringAvailableEvent;
                    numPad.OnCloseNumpadEvent -= NumPad_OnCloseNumpadEvent;
                    Application.DoEvents();
                }
                catch (Exception ex)
                {

                }
            }));
        }

        //Run the action on the UI thread
        private void InvokeUI(Action a)
        {
            try
            {
                // BeginInvoke queues the action and returns at once; if it throws, for example
                // when the window handle does not exist, the exception is swallowed and the action
                // never runs.
                this.BeginInvoke(new MethodInvoker(a));
            }
            catch (Exception e) { }

        }

        //Open the numpad for Measure Distance textbox
        private void textBox_Measured_Distance_MouseUp(object sender, MouseEventArgs e)
        {
            // Measured entries must fall between 1 and 9000, and accepting one recalculates the
            // ratio.
            ApplyMeasuredValue = true;
            StartNumPad((TextBox)sender, this, 9000, 1);
        }


        private void CalculateCalibrationFactor()
        {
            //Get distance measured to calculate ratio
            try
            {
                // The value is converted to mm and truncated, so an entry below 1 mm becomes 0.
                // Zero is rejected by throwing into the catch, so the division below never uses 0.
                Common.MotorCalibration_DistanceTravelled = (int)Utilities.ConvertMesurmentToMM(Convert.ToDecimal(this.textBox_Measured_Distance.Text), false);
                if (Common.MotorCalibration_DistanceTravelled == 0)
                    throw new FormatException();
                Previous_textBox_Measured_Distance = this.textBox_Measured_Distance.Text;
                // Ratio is intended distance over measured distance; 1000 / 800 gives 1.25, and
                // the reverse label then shows 1000 × (1 / 1.25) = 800.
                Common.MotorCalibration_MotorRatio = Common.MotorCalibration_DistanceToTravel / Common.MotorCalibration_DistanceTravelled;

                setRatioText(Common.MotorCalibration_MotorRatio.ToString());
                this.button3D_ReverseRMSCal.Enabled = true;
                button3D_ReverseRMSCal.Text_Button = ReverseButtonString + Utilities.DisplayMesurment((decimal)(int)(TempDistance * (1 / Common.MotorCalibration_MotorRatio)), true, false).ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Please enter a valid distance measure in mm");
            }
        }


        //Calculate the calibration factor when Enter is pressed
        private void textBox_Measured_Distance_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter gives keyboard users the same ratio calculation that the NumPad triggers.
            if (e.KeyCode == Keys.Return)
            {
                CalculateCalibrationFactor();
            }
        }

        //Not needed
        private void label_EnterMeasured_Click(object sender, EventArgs e)
        {

        }
    }
}
