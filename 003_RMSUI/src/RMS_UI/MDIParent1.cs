using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// The program's main window: an MDI container whose menu and tool strip open the child
    /// windows described by CommonWindows, and whose status timer keeps the status bar and the
    /// automatic save going.
    /// </summary>
    public partial class MDIParent1 : RMSParentForm
    {
        public delegate void ButtonRepeatDelegate();

        /// <summary>The function that a held button repeats (ScrollControl, ButtonRepeat).</summary>
        public ButtonRepeatDelegate ButtonRepeat;
        /// <summary>Refreshes the status bar; the status timer invokes it.</summary>
        public UpdateDelegate StatusDel;
        /// <summary>Sets the title to the open scan's name: Invoke(ParentText1, name).</summary>
        public SetTextDelegate ParentText1;

        public CScanForm ChildForm_CScanForm;
        public AScanForm ChildForm_AScanForm;
        public ChildForm_CscanSettings ChildForm_CScanSettings_Form;
        public UTSettingsForm ChildForm_UTSettingsForm;
        public ColourForm ChildForm_ColourForm;
        public JoystickControlForm ChildForm_Joystick_Control_Form;

        /// <summary>How often the status timer saves while a scan runs.</summary>
        public TimeSpan AutomaticSaveInterval = TimeSpan.FromMinutes(5);
        private DateTime m_LastAutomaticSave = DateTime.Now;

        public MDIParent1()
        {
            InitializeComponent();
            StatusDel = new UpdateDelegate(UpdateStatus);
            ParentText1 = new SetTextDelegate(SetTitle);
            SetupWindowAttributes();
        }

        #region Child windows

        /// <summary>Names, types and default sizes of the child windows.</summary>
        private static void SetupWindowAttributes()
        {
            SetAttributes(ref CommonWindows.CScan_Attributes, "CScan", 2, typeof(CScanForm), 0, 1000, 700);
            SetAttributes(ref CommonWindows.AScan_Attributes, "AScan", 1, typeof(AScanForm), 0, 520, 320);
            SetAttributes(ref CommonWindows.UTSettings_Attributes, "UTSettings", 3, typeof(UTSettingsForm), 30, 901, 566);
            SetAttributes(ref CommonWindows.Joystick_Attributes, "Joystick", 4, typeof(JoystickControlForm), 60, 300, 300);
            SetAttributes(ref CommonWindows.Colour_Attributes, "Colour", 6, typeof(ColourForm), 90, 200, 420);
            SetAttributes(ref CommonWindows.CScanSettings_Attributes, "CScanSettings", 8, typeof(ChildForm_CscanSettings), 120, 420, 480);
            SetAttributes(ref CommonWindows.PaintBrushProbeScanning_Attributes, "PaintBrushProbeScanning", 11, typeof(RMSPaintBrushProbeForm), 0, 1024, 830);
        }

        private static void SetAttributes(ref CommonWindows.WindowAttributes Attrib, string Name, int ID, Type ThisType, float Offset, int Width, int Height)
        {
            Attrib.Name = Name;
            Attrib.ID = ID;
            Attrib.ThisType = ThisType;
            Attrib.InitialWindowOffset = Offset;
            Attrib.DefaultWidth = Width;
            Attrib.DefaultHeight = Height;
        }

        /// <summary>
        /// Opens the child window that Attrib describes, or finds it when it is open already, and
        /// shows it when ShowForm is set. A new window takes its default place, from which its
        /// ratios follow. Form is null when Attrib names no window type.
        /// </summary>
        public void OpenForm2(CommonWindows.WindowAttributes Attrib, bool ShowForm, out BaseChildForm Form)
        {
            Form = null;
            if (Attrib.ThisType == null)
                return;
            foreach (Form child in MdiChildren)
            {
                if (child.GetType() == Attrib.ThisType)
                    Form = (BaseChildForm)child;
            }
            if (Form == null)
            {
                Form = (BaseChildForm)Activator.CreateInstance(Attrib.ThisType);
                Form.MdiParent = this;
                Form.StartPosition = FormStartPosition.Manual;
                Form.Bounds = new Rectangle((int)Attrib.InitialWindowOffset, (int)Attrib.InitialWindowOffset, Attrib.DefaultWidth, Attrib.DefaultHeight);
                Form.ShowBorders();
                switch (Form)
                {
                    case CScanForm f: ChildForm_CScanForm = f; break;
                    case AScanForm f: ChildForm_AScanForm = f; break;
                    case ChildForm_CscanSettings f: ChildForm_CScanSettings_Form = f; break;
                    case UTSettingsForm f: ChildForm_UTSettingsForm = f; break;
                    case ColourForm f: ChildForm_ColourForm = f; break;
                    case JoystickControlForm f: ChildForm_Joystick_Control_Form = f; break;
                }
            }
            if (ShowForm)
            {
                Form.Show();
                Form.BringToFront();
            }
        }

        private void OpenChildForm(CommonWindows.WindowAttributes Attrib)
        {
            BaseChildForm form;
            OpenForm2(Attrib, true, out form);
        }

        private void cScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(CommonWindows.CScan_Attributes);
        }

        private void aScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(CommonWindows.AScan_Attributes);
        }

        private void cScanSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(CommonWindows.CScanSettings_Attributes);
        }

        private void uTSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(CommonWindows.UTSettings_Attributes);
        }

        private void colourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(CommonWindows.Colour_Attributes);
        }

        private void joystickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(CommonWindows.Joystick_Attributes);
        }

        /// <summary>
        /// Opens the paint-brush probe window for the device that the menu item names. The control
        /// is set up once for its device, so a window open for another device is closed first.
        /// </summary>
        private void probeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RMS_Attached_Device.RMSHead device = (RMS_Attached_Device.RMSHead)((ToolStripItem)sender).Tag;
            if (Program.RMSPaintBrushProbeMantisGekkoM2M != null && Program.RMSPaintBrushProbeMantisGekkoM2M.AttachedDevice != device)
                Program.RMSPaintBrushProbeMantisGekkoM2M.Close();
            RMS_Attached_Device.Instance.ConnectedModelType = device;
            OpenChildForm(CommonWindows.PaintBrushProbeScanning_Attributes);
        }

        /// <summary>The child windows keep their ratios of the client area as the main window changes size.</summary>
        private void MDIParent1_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
                return;
            foreach (Form child in MdiChildren)
            {
                if (child is BaseChildForm)
                    ((BaseChildForm)child).LoadWindowPositionByRatios();
            }
        }

        #endregion

        #region Status, cursor and title

        /// <summary>Shows the state of the devices and of the scan in the status bar.</summary>
        private void UpdateStatus()
        {
            toolStripStatusLabel.Text = "USB: " + (Common.USB_Available ? "connected" : "not connected")
                + "   RMS: " + (Common.RMS_Available ? "connected" : "not connected")
                + "   UT: " + (Common.UT_Clock_Available ? "connected" : "not connected")
                + (Common.DoScan ? (Common.PauseScan ? "   Scan paused" : "   Scanning") : "")
                + (Program.SavingInProgress ? "   Saving..." : "");
        }

        /// <summary>Invokes StatusDel, and saves automatically while a scan runs.</summary>
        private void timerStatus_Tick(object sender, EventArgs e)
        {
            if (StatusDel != null)
                StatusDel.Invoke();
            if (Common.DoScan && DateTime.Now - m_LastAutomaticSave >= AutomaticSaveInterval)
            {
                AutomaticSave();
            }
        }

        /// <summary>
        /// Saves what the program keeps between sessions, and the scan with its gates to
        /// AutoSave.scan in Common.DefaultDirectory_AutoSave, unless Common.PauseAutomaticSave is
        /// set; Program.SavingInProgress is set while it writes.
        /// </summary>
        public void AutomaticSave()
        {
            if (Common.PauseAutomaticSave || Program.SavingInProgress)
                return;
            Program.SavingInProgress = true;
            try
            {
                new SaveDefaultSettings().SaveSettings();
                Utilities.CreateAndCheckDirctory(Common.DefaultDirectory_AutoSave);
                string autoSave = Path.Combine(Common.DefaultDirectory_AutoSave, "AutoSave");
                new SaveCScan().SaveCScanSettingsOnly(autoSave + Common.Extension_CScan, true);
                new SaveGateSettings().SerializeGateSettings(autoSave + Common.Extension_gates);
                m_LastAutomaticSave = DateTime.Now;
                Program.LogDebugLine?.Invoke("Automatic save");
            }
            catch (Exception ex)
            {
                Program.LogDebugLine?.Invoke("Automatic save failed: " + ex.Message);
            }
            finally
            {
                Program.SavingInProgress = false;
            }
        }

        /// <summary>Sets the main window's cursor; callable from any thread.</summary>
        public void CursorDelegateParent(Cursor NewCursor)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Cursor>(CursorDelegateParent), NewCursor);
                return;
            }
            Cursor = NewCursor;
        }

        private void SetTitle(string Name)
        {
            Text = Common.ApplicationName + (string.IsNullOrEmpty(Name) ? "" : " - " + Name);
        }

        /// <summary>Applies one of the three scan rates of Common.RMSScanConfig to the motor speeds.</summary>
        public void RMSScanConfiguration_Update(Common.RMSScanType ScanType, bool UpdateStatusBar)
        {
            Common.RMSCurrentScanConfigToUse = ScanType;
            Common.Motor_High_speed_value = Common.RMSScanConfig[(int)ScanType].Motor_High_speed_value;
            Common.Motor_Low_speed_value = Common.RMSScanConfig[(int)ScanType].Motor_Low_speed_value;
            if (UpdateStatusBar && StatusDel != null)
                StatusDel.Invoke();
        }

        #endregion

        #region Menu and tool strip

        /// <summary>Turns the external joystick on and off, the probe window's when it is open.</summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Common.UseExternalJoystick = toolStripButton3.Checked;
            toolStripButton3.Text = toolStripButton3.Checked ? "Disable Joystick" : "Enable Joystick";
            Program.RMSPaintBrushProbeMantisGekkoPELNOTOR?.rms_Mantis_Gekko_Control.EnableDisableJoystick(toolStripButton3.Checked);
        }

        private void openScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SaveCScan().LoadCScanState();
        }

        private void saveScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SaveCScan().SaveCScanState(Path.GetFileNameWithoutExtension(Common.CScanProjectName));
        }

        /// <summary>Exports the area selected on the C-scan (Common.AreaRectangle_Start to _End) within the statistics' limits.</summary>
        private void exportAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rectangle area = Rectangle.FromLTRB(Math.Min(Common.AreaRectangle_Start.X, Common.AreaRectangle_End.X), Math.Min(Common.AreaRectangle_Start.Y, Common.AreaRectangle_End.Y),
                Math.Max(Common.AreaRectangle_Start.X, Common.AreaRectangle_End.X), Math.Max(Common.AreaRectangle_Start.Y, Common.AreaRectangle_End.Y));
            new SaveCScan().SaveAreaToCSV(area, Common.DirectionOfTravelCScan_DuringScan, Common.AreaStatistics.MinimumLimit, Common.AreaStatistics.MaximumLimit);
        }

        private void exportLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SaveCScan().SaveToCSV();
        }

        private void saveConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SaveMultiChannelOptions().Save_with_DialogSettings();
        }

        private void loadConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SaveMultiChannelOptions().Load_with_DialogSettings();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Makes the default folders of the scan files, where their dialogs open, and restores the window layout.</summary>
        private void MDIParent1_Load(object sender, EventArgs e)
        {
            Utilities.CreateAndCheckDirctory(Common.DefaultDirectory_ScanResults);
            Utilities.CreateAndCheckDirctory(Common.DefaultDirectory_AutoSave);
            LoadWindowLayout();
        }

        private void MDIParent1_FormClosing(object sender, FormClosingEventArgs e)
        {
            timerStatus.Stop();
            SaveWindowLayout();
        }

        #endregion

        #region Window layout

        /// <summary>The child windows whose place and visibility the window layout keeps.</summary>
        private static CommonWindows.WindowAttributes[] LayoutWindows()
        {
            return new[] { CommonWindows.CScan_Attributes, CommonWindows.AScan_Attributes, CommonWindows.UTSettings_Attributes, CommonWindows.Joystick_Attributes,
                CommonWindows.Colour_Attributes, CommonWindows.CScanSettings_Attributes };
        }

        /// <summary>
        /// Opens the child windows as the window layout file (SavePreferences) left them; with no
        /// file the program starts with no child window open.
        /// </summary>
        private void LoadWindowLayout()
        {
            SavePreferences preferences = new SavePreferences();
            if (!preferences.LoadState())
                return;
            Common.LoadingWindowStates = true;
            foreach (CommonWindows.WindowAttributes window in LayoutWindows())
            {
                CommonWindows.WindowAttributes attrib = window;
                preferences.LoadWindowState(ref attrib, null, this, false);
            }
            Common.LoadingWindowStates = false;
        }

        /// <summary>Saves the place and visibility of every child window; a closed window is saved as hidden.</summary>
        private void SaveWindowLayout()
        {
            SavePreferences preferences = new SavePreferences();
            foreach (CommonWindows.WindowAttributes window in LayoutWindows())
            {
                CommonWindows.WindowAttributes attrib = window;
                BaseChildForm form = (BaseChildForm)Array.Find(MdiChildren, child => child.GetType() == attrib.ThisType);
                attrib.Visible = form != null && form.Visible;
                preferences.SaveWindowState(form, attrib);
            }
        }

        #endregion
    }
}
