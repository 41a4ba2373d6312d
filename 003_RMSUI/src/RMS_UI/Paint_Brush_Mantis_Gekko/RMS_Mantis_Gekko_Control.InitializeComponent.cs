/*
 * Builds the control's tabbed layout, then wires its event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control : UserControl
    {
        /// <summary>
        /// The layout is finished by calling parts two through five, in order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RMS_Mantis_Gekko_Control));
            this.panel_Title = new Panel();
            this.tableLayoutPanel27 = new TableLayoutPanel();
            this.panel_Status_Right = new Panel();
            this.button3D_Floating_Control_Panel = new Button3DArrow();
            this.panel_Status_Left = new Panel();
            this.button3DArrow_Back = new Button3DArrow();
            this.label_ConnectionStatus = new Label();
            this.button3DArrow2 = new Button3DArrow();
            this.button3DArrow1 = new Button3DArrow();
            this.tabControl_Main = new TabControl();
            this.tabPage_Control = new TabPage();
            this.gravityStep_SelectionMenu1 = new Paint_Brush_Mantis_Gekko_M2M.GravityStep_SelectionMenu();
            this.panel_Identify_Scanner = new Panel();
            this.rmsManualHeadSelection1 = new Paint_Brush_Mantis_Gekko_M2M.RMSManualHeadSelection();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.button3D_Calibrate = new Button3D();
            this.label_Identify_Scanner_Text = new Label();
            this.label39 = new Label();
            this.panel7 = new Panel();
            this.panel_Y_Options = new Panel();
            this.textBox_Y_Increment = new TextBox();
            this.textBox_Y_Travel_Distance = new TextBox();
            this.label32 = new Label();
            this.label33 = new Label();
            this.label_ScannerTravel_1 = new Label();
            this.label4 = new Label();
            this.label_Dist_Unit = new Label();
            this.label23 = new Label();
            this.panel_X_Options = new Panel();
            this.panel_Arm_Speed = new Panel();
            this.tableLayoutPanel19 = new TableLayoutPanel();
            this.radioButton_Arm_Speed_Slow = new RadioButton();
            this.radioButton_Arm_Speed_Medium = new RadioButton();
            this.radioButton_Arm_Speed_Fast = new RadioButton();
            this.label43 = new Label();
            this.button3D_ScanPathIllustration = new Button3D();
            this.label_ScannerAxis_1 = new Label();
            this.textBox_X_Probe_Start_Offset = new TextBox();
            this.textBox_X_Probe_Width = new TextBox();
            this.textBox_X_Probe_Step = new TextBox();
            this.textBox_X_Scan_Width = new TextBox();
            this.label21 = new Label();
            this.label22 = new Label();
            this.label5 = new Label();
            this.label8 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.panel6 = new Panel();
            this.label_RMSConnected = new Label();
            this.label27 = new Label();
            this.panel_Scan_Speed = new Panel();
            this.textBox1 = new TextBox();
            this.label20 = new Label();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.radioButton_SetSpeedSlow = new RadioButton();
            this.radioButton_SetSpeedMedium = new RadioButton();
            this.radioButton_SetSpeedFast = new RadioButton();
            this.label_ScannerTravel_2 = new Label();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label_ScanTime = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.button3D_ReturnToHome = new Button3D();
            this.button3D_ResetToZero = new Button3D();
            this.tableLayoutPanel12 = new TableLayoutPanel();
            this.button3D_RepeatLastScan = new Button3D();
            this.button3D_PauseScan = new Button3D();
            this.button3D_StartScan = new Button3D();
            this.panel5 = new Panel();
            this.flowLayoutPanel_ScanOrientation = new FlowLayoutPanel();
            this.pictureBox_ScanPattern = new PictureBox();
            this.label37 = new Label();
            this.tableLayoutPanel17 = new TableLayoutPanel();
            this.radioButton_CombLeftToRight = new RadioButton();
            this.radioButton_CombRightToLeft = new RadioButton();
            this.radioButton_ScanPatternVertical = new RadioButton();
            this.radioButton_ScanPatternHorizontal = new RadioButton();
            this.label42 = new Label();
            this.tableLayoutPanel18 = new TableLayoutPanel();
            this.radioButton_ScanDirectionBackwards = new RadioButton();
            this.radioButton_ScanDirectionForwards = new RadioButton();
            this.panel_Scan_Pattern = new Panel();
            this.label25 = new Label();
            this.pictureBox_RMS = new PictureBox();
            this.tabPage_Joystick = new TabPage();
            this.panel_JoystickManual = new Panel();
            this.tableLayoutPanel11 = new TableLayoutPanel();
            this.button3D_SwitchJoystickMode = new Button3D();
            this.button3D_JoyCal = new Button3D();
            this.label28 = new Label();
            this.joystickPanel1 = new RMS.joystickPanel();
            this.panel1 = new Panel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.radioButton_JoyEnable = new RadioButton();
            this.radioButton_JoyDisable = new RadioButton();
            this.label19 = new Label();
            this.label_JoystickPosition = new Label();
            this.panel_ManualControls = new Panel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.panel2 = new Panel();
            this.label14 = new Label();
            this.panel12 = new Panel();
            this.textBox_Drive_Distance = new TextBox();
            this.label13 = new Label();
            this.label12 = new Label();
            this.label15 = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.radioButton_Drive_Backwards = new RadioButton();
            this.radioButton_Drive_Forwards = new RadioButton();
            this.panel_Manual_Speed = new Panel();
            this.textBox_Set_Speed_Manual = new TextBox();
            this.label30 = new Label();
            this.label1 = new Label();
            this.tableLayoutPanel13 = new TableLayoutPanel();
            this.radioButton_SetSpeedSlowManual = new RadioButton();
            this.radioButton_SetSpeedMediumManual = new RadioButton();
            this.radioButton_SetSpeedFastManual = new RadioButton();
            this.panel13 = new Panel();
            this.tableLayoutPanel9 = new TableLayoutPanel();
            this.button3D_Drive_Y = new Button3D();
            this.button3D_Drive_Y_Stop = new Button3D();
            this.panel_JogTractors = new Panel();
            this.tableLayoutPanel10 = new TableLayoutPanel();
            this.button3D_Nudge_Right_Backwards = new Button3D();
            this.button3D_Nudge_Left_Backwards = new Button3D();
            this.label61 = new Label();
            this.label62 = new Label();
            this.button3D_Nudge_Left_Forward = new Button3D();
            this.button3D_Nudge_Right_Forward = new Button3D();
            this.label59 = new Label();
            this.panel3 = new Panel();
            this.tableLayoutPanel8 = new TableLayoutPanel();
            this.button3D_Manual_Reset_To_Zero = new Button3D();
            this.button3D_X_Move_Probe = new Button3D();
            this.textbox_Move_To_Position = new TextBox();
            this.label18 = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.tabPage_Dev_Set = new TabPage();
            this.panel16 = new Panel();
            this.panel_Alignment = new Panel();
            this.button3D2 = new Button3D();
            this.button3D3 = new Button3D();
            this.label56 = new Label();
            this.label55 = new Label();
            this.button3D4 = new Button3D();
            this.label54 = new Label();
            this.label57 = new Label();
            this.label53 = new Label();
            this.panel24 = new Panel();
            this.tableLayoutPanel30 = new TableLayoutPanel();
            this.radioButton_LimitSensor_Enable = new RadioButton();
            this.radioButton_LimitSensor_Disable = new RadioButton();
            this.label81 = new Label();
            this.panel10 = new Panel();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.panel14 = new Panel();
            this.label24 = new Label();
            this.label29 = new Label();
            this.tableLayoutPanel14 = new TableLayoutPanel();
            this.label68 = new Label();
            this.label64 = new Label();
            this.tableLayoutPanel15 = new TableLayoutPanel();
            this.label66 = new Label();
            this.label67 = new Label();
            this.label71 = new Label();
            this.label73 = new Label();
            this.tableLayoutPanel_EncoderValues = new TableLayoutPanel();
            this.label49 = new Label();
            this.label48 = new Label();
            this.label46 = new Label();
            this.label47 = new Label();
            this.panel_GravityStep = new Panel();
            this.tableLayoutPanel16 = new TableLayoutPanel();
            this.radioButton_Gravity_Enable = new RadioButton();
            this.radioButton_Gravity_disable = new RadioButton();
            this.label58 = new Label();
            this.textBox_SetGravityStep = new TextBox();
            this.label_Metric_GravityStep = new Label();
            this.label60 = new Label();
            this.panel1_PreScanSetup = new Panel();
            this.button3D_Calibrate2 = new Button3D();
            this.label41 = new Label();
            this.label40 = new Label();
            this.tabPage_SC2_Control = new TabPage();
            this.panel11 = new Panel();
            this.panel2_SC2_ManualDrive = new Panel();
            this.flowLayoutPanel5 = new FlowLayoutPanel();
            this.panel22 = new Panel();
            this.tableLayoutPanel28 = new TableLayoutPanel();
            this.radioButton_SC2_ProbeDown = new RadioButton();
            this.radioButton_SC2_ProbeUp = new RadioButton();
            this.label36 = new Label();
            this.panel15 = new Panel();
            this.label69 = new Label();
            this.textBox_SC2_ScanDistance = new TextBox();
            this.label2 = new Label();
            this.label44 = new Label();
            this.label45 = new Label();
            this.tableLayoutPanel22 = new TableLayoutPanel();
            this.radioButton_SC2_Backwards = new RadioButton();
            this.radioButton_SC2_Forwards = new RadioButton();
            this.panel19 = new Panel();
            this.textBox_SC2_Speed = new TextBox();
            this.label63 = new Label();
            this.label65 = new Label();
            this.tableLayoutPanel24 = new TableLayoutPanel();
            this.radioButton_SC2_Slow = new RadioButton();
            this.radioButton_SC2_Medium = new RadioButton();
            this.radioButton_SC2_Fast = new RadioButton();
            this.panel18 = new Panel();
            this.tableLayoutPanel23 = new TableLayoutPanel();
            this.button3D_SC2_Drive = new Button3D();
            this.button3D_SC2_Stop = new Button3D();
            this.panel23 = new Panel();
            this.panel20 = new Panel();
            this.tableLayoutPanel25 = new TableLayoutPanel();
            this.button3D_SwitchJoystickMode_SC2 = new Button3D();
            this.button3D_JoyCal_SC2 = new Button3D();
            this.label_Joy_SC2_Title = new Label();
            this.joystickPanel_SC2 = new RMS.joystickPanel();
            this.panel21 = new Panel();
            this.tableLayoutPanel26 = new TableLayoutPanel();
            this.radioButton_Joystick_Enable_SC2 = new RadioButton();
            this.radioButton_Joystick_Disable_SC2 = new RadioButton();
            this.label70 = new Label();
            this.label_Joy_SC2 = new Label();
            this.tabPage_Info = new TabPage();
            this.panel17 = new Panel();
            this.flowLayoutPanel3 = new FlowLayoutPanel();
            this.panel_Metric_Selection = new Panel();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.radioButton_Metric = new RadioButton();
            this.radioButton_Imperial = new RadioButton();
            this.label34 = new Label();
            this.panel_Exhibition = new Panel();
            this.label52 = new Label();
            this.button3D_ExhibitionMode = new Button3D();
            this.label51 = new Label();
            this.panel_MotorCal = new Panel();
            this.label_MotorCalRatiolabel_MotorCalRatio2 = new Label();
            this.button3D_MotorCal = new Button3D();
            this.label_MotorCalRatiolabel_MotorCalRatio = new Label();
            this.label50 = new Label();
            this.panel_SC2_Encoder_Default_Values = new Panel();
            this.tableLayoutPanel21 = new TableLayoutPanel();
            this.label74 = new Label();
            this.label75 = new Label();
            this.tableLayoutPanel29 = new TableLayoutPanel();
            this.label78 = new Label();
            this.label79 = new Label();
            this.label76 = new Label();
            this.label80 = new Label();
            this.panel9 = new Panel();
            this.flowLayoutPanel4 = new FlowLayoutPanel();
            this.panel_SoftwareVersion = new Panel();
            this.button3D_USB_Update = new Button3D();
            this.button3D_Software_Update = new Button3D();
            this.label_Software_Version = new Label();
            this.panel_RMS_Firmware = new Panel();
            this.label31 = new Label();
            this.label_RMS_Firmware = new Label();
            this.panel_SC2_Firmware = new Panel();
            this.tableLayoutPanel20 = new TableLayoutPanel();
            this.button3D_SC2_OpenConnection = new Button3D();
            this.button3D_SC2_Disconnect = new Button3D();
            this.labelScorpionStatus = new Label();
            this.label72 = new Label();
            this.panel_LogUSB = new Panel();
            this.button3D_Export_Log = new Button3D();
            this.label38 = new Label();
            this.panel_Application = new Panel();
            this.button3D_CloseSoftware = new Button3D();
            this.label35 = new Label();
            this.button3D1 = new Button3D();
            this.panel_Main = new Panel();
            this.label_title = new Label();
            this.pictureBox_Logo = new PictureBox();
            this.label_Clock = new Label();
            this.panel_top_border = new Panel();
            this.pageSetupDialog1 = new PageSetupDialog();
            this.panel_Title.SuspendLayout();
            this.tableLayoutPanel27.SuspendLayout();
            this.tabControl_Main.SuspendLayout();
            this.tabPage_Control.SuspendLayout();
            this.panel_Identify_Scanner.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel_Y_Options.SuspendLayout();
            this.panel_X_Options.SuspendLayout();
            this.panel_Arm_Speed.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel_Scan_Speed.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.panel5.SuspendLayout();
            this.flowLayoutPanel_ScanOrientation.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_ScanPattern)).BeginInit();
            this.tableLayoutPanel17.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_RMS)).BeginInit();
            this.tabPage_Joystick.SuspendLayout();
            this.panel_JoystickManual.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel_ManualControls.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel12.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel_Manual_Speed.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.panel13.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.panel_JogTractors.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tabPage_Dev_Set.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel_Alignment.SuspendLayout();
            this.panel24.SuspendLayout();
            this.tableLayoutPanel30.SuspendLayout();
            this.panel10.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel14.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.tableLayoutPanel_EncoderValues.SuspendLayout();
            this.panel_GravityStep.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.panel1_PreScanSetup.SuspendLayout();
            this.tabPage_SC2_Control.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel2_SC2_ManualDrive.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.panel22.SuspendLayout();
            this.tableLayoutPanel28.SuspendLayout();
            this.panel15.SuspendLayout();
            this.tableLayoutPanel22.SuspendLayout();
            this.panel19.SuspendLayout();
            this.tableLayoutPanel24.SuspendLayout();
            this.panel18.SuspendLayout();
            this.tableLayoutPanel23.SuspendLayout();
            this.panel20.SuspendLayout();
            this.tableLayoutPanel25.SuspendLayout();
            this.panel21.SuspendLayout();
            this.tableLayoutPanel26.SuspendLayout();
            this.tabPage_Info.SuspendLayout();
            this.panel17.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.panel_Metric_Selection.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.panel_Exhibition.SuspendLayout();
            this.panel_MotorCal.SuspendLayout();
            this.panel_SC2_Encoder_Default_Values.SuspendLayout();
            this.tableLayoutPanel21.SuspendLayout();
            this.tableLayoutPanel29.SuspendLayout();
            this.panel9.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.panel_SoftwareVersion.SuspendLayout();
            this.panel_RMS_Firmware.SuspendLayout();
            this.panel_SC2_Firmware.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.panel_LogUSB.SuspendLayout();
            this.panel_Application.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Title
            // 
            this.panel_Title.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.panel_Title.CausesValidation = false;
            this.panel_Title.Controls.Add(this.tableLayoutPanel27);
            this.panel_Title.Controls.Add(this.button3DArrow2);
            this.panel_Title.Controls.Add(this.button3DArrow1);
            this.panel_Title.Controls.Add(this.tabControl_Main);
            this.panel_Title.Controls.Add(this.panel_Main);
            this.panel_Title.ForeColor = Color.Black;
            this.panel_Title.Location = new Point(0, 67);
            this.panel_Title.Name = "panel_Title";
            this.panel_Title.Size = new Size(1024, 768);
            this.panel_Title.TabIndex = 2;
            this.panel_Title.Paint += new PaintEventHandler(this.panel_Title_Paint);
            // 
            // tableLayoutPanel27
            // 
            this.tableLayoutPanel27.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tableLayoutPanel27.ColumnCount = 5;
            this.tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180f));
            this.tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200f));
            this.tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
            this.tableLayoutPanel27.Controls.Add(this.panel_Status_Right, 2, 0);
            this.tableLayoutPanel27.Controls.Add(this.button3D_Floating_Control_Panel, 3, 0);
            this.tableLayoutPanel27.Controls.Add(this.panel_Status_Left, 1, 0);
            this.tableLayoutPanel27.Controls.Add(this.button3DArrow_Back, 4, 0);
            this.tableLayoutPanel27.Controls.Add(this.label_ConnectionStatus, 0, 0);
            this.tableLayoutPanel27.Location = new Point(16, 651);
            this.tableLayoutPanel27.Name = "tableLayoutPanel27";
            this.tableLayoutPanel27.RowCount = 1;
            this.tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel27.Size = new Size(992, 79);
            this.tableLayoutPanel27.TabIndex = 84;
            // 
            // panel_Status_Right
            // 
            this.panel_Status_Right.Dock = DockStyle.Fill;
            this.panel_Status_Right.Location = new Point(433, 3);
            this.panel_Status_Right.Name = "panel_Status_Right";
            this.panel_Status_Right.Size = new Size(244, 73);
            this.panel_Status_Right.TabIndex = 77;
            this.panel_Status_Right.Visible = false;
            this.panel_Status_Right.Paint += new PaintEventHandler(this.panel_Status_Right_Paint);
            // 
            // button3D_Floating_Control_Panel
            // 
            this.button3D_Floating_Control_Panel.ArrowLength = 0;
            this.button3D_Floating_Control_Panel.ArrowOrientation = Button3DArrow.ArrowDirection.Right;
            this.button3D_Floating_Control_Panel.BorderWidth = 3;
            this.button3D_Floating_Control_Panel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button3D_Floating_Control_Panel.ForeColor = Color.White;
            this.button3D_Floating_Control_Panel.ForeColor2 = SystemColors.ControlText;
            this.button3D_Floating_Control_Panel.Location = new Point(680, 0);
            this.button3D_Floating_Control_Panel.Margin = new Padding(0);
            this.button3D_Floating_Control_Panel.Name = "button3D_Floating_Control_Panel";
            this.button3D_Floating_Control_Panel.ReverseHighlight = true;
            this.button3D_Floating_Control_Panel.Size = new Size(200, 69);
            this.button3D_Floating_Control_Panel.TabIndex = 82;
            this.button3D_Floating_Control_Panel.Text_Button = "Floating Control Panel";
            this.button3D_Floating_Control_Panel.Visible = false;
            this.button3D_Floating_Control_Panel.Click += new EventHandler(this.Button3DArrow3_Click);
            // 
            // panel_Status_Left
            // 
            this.panel_Status_Left.Dock = DockStyle.Fill;
            this.panel_Status_Left.Location = new Point(183, 3);
            this.panel_Status_Left.Name = "panel_Status_Left";
            this.panel_Status_Left.Size = new Size(244, 73);
            this.panel_Status_Left.TabIndex = 76;
            this.panel_Status_Left.Visible = false;
            this.panel_Status_Left.Paint += new PaintEventHandler(this.panel_Status_Left_Paint);
            // 
            // button3DArrow_Back
            // 
            this.button3DArrow_Back.ArrowLength = 15;
            this.button3DArrow_Back.ArrowOrientation = Button3DArrow.ArrowDirection.Right;
            this.button3DArrow_Back.BackColor = Color.Transparent;
            this.button3DArrow_Back.BorderWidth = 3;
            this.button3DArrow_Back.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button3DArrow_Back.ForeColor = Color.White;
            this.button3DArrow_Back.ForeColor2 = Color.Black;
            this.button3DArrow_Back.Location = new Point(880, 0);
            this.button3DArrow_Back.Margin = new Padding(0);
            this.button3DArrow_Back.Name = "button3DArrow_Back";
            this.button3DArrow_Back.ReverseHighlight = true;
            this.button3DArrow_Back.Size = new Size(111, 69);
            this.button3DArrow_Back.TabIndex = 79;
            this.button3DArrow_Back.Text_Button = "Exit";
            this.button3DArrow_Back.Click += new EventHandler(this.button3DArrow_Back_Click);
            // 
            // label_ConnectionStatus
            // 
            this.label_ConnectionStatus.BackColor = Color.Transparent;
            this.label_ConnectionStatus.Dock = DockStyle.Fill;
            this.label_ConnectionStatus.Font = new Font("Arial", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_ConnectionStatus.ForeColor = Color.White;
            this.label_ConnectionStatus.Location = new Point(3, 0);
            this.label_ConnectionStatus.Name = "label_ConnectionStatus";
            this.label_ConnectionStatus.Size = new Size(174, 79);
            this.label_ConnectionStatus.TabIndex = 78;
            this.label_ConnectionStatus.Text = "Connection Status:";
            this.label_ConnectionStatus.TextAlign = ContentAlignment.MiddleRight;
            this.label_ConnectionStatus.Visible = false;
            // 
            // button3DArrow2
            // 
            this.button3DArrow2.ArrowLength = 1;
            this.button3DArrow2.ArrowOrientation = Button3DArrow.ArrowDirection.Right;
            this.button3DArrow2.BorderWidth = 3;
            this.button3DArrow2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button3DArrow2.ForeColor = Color.White;
            this.button3DArrow2.ForeColor2 = SystemColors.ControlText;
            this.button3DArrow2.Location = new Point(1137, 957);
            this.button3DArrow2.Margin = new Padding(4, 5, 4, 5);
            this.button3DArrow2.Name = "button3DArrow2";
            this.button3DArrow2.ReverseHighlight = true;
            this.button3DArrow2.Size = new Size(210, 111);
            this.button3DArrow2.TabIndex = 81;
            this.button3DArrow2.Text_Button = "Floating Control Panel";
            // 
            // button3DArrow1
            // 
            this.button3DArrow1.ArrowLength = 1;
            this.button3DArrow1.ArrowOrientation = Button3DArrow.ArrowDirection.Right;
            this.button3DArrow1.BorderWidth = 3;
            this.button3DArrow1.ForeColor2 = SystemColors.ControlText;
            this.button3DArrow1.Location = new Point(1328, 852);
            this.button3DArrow1.Margin = new Padding(5, 4, 5, 4);
            this.button3DArrow1.Name = "button3DArrow1";
            this.button3DArrow1.ReverseHighlight = true;
            this.button3DArrow1.Size = new Size(273, 100);
            this.button3DArrow1.TabIndex = 80;
            this.button3DArrow1.Text_Button = "Floating Control Panel";
            // 
            // tabControl_Main
            // 
            this.tabControl_Main.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.tabControl_Main.Appearance = TabAppearance.FlatButtons;
            this.tabControl_Main.CausesValidation = false;
            this.tabControl_Main.Controls.Add(this.tabPage_Control);
            this.tabControl_Main.Controls.Add(this.tabPage_Joystick);
            this.tabControl_Main.Controls.Add(this.tabPage_Dev_Set);
            this.tabControl_Main.Controls.Add(this.tabPage_SC2_Control);
            this.tabControl_Main.Controls.Add(this.tabPage_Info);
            this.tabControl_Main.Font = new Font("Arial", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tabControl_Main.HotTrack = true;
            this.tabControl_Main.ItemSize = new Size(10, 42);
            this.tabControl_Main.Location = new Point(15, 2);
            this.tabControl_Main.Margin = new Padding(0);
            this.tabControl_Main.Name = "tabControl_Main";
            this.tabControl_Main.Padding = new Point(26, 5);
            this.tabControl_Main.SelectedIndex = 0;
            this.tabControl_Main.Size = new Size(996, 646);
            this.tabControl_Main.SizeMode = TabSizeMode.FillToRight;
            this.tabControl_Main.TabIndex = 4;
            this.tabControl_Main.TabStop = false;
            this.tabControl_Main.SelectedIndexChanged += new EventHandler(this.tabControl_Main_SelectedIndexChanged);
            this.tabControl_Main.MouseDown += new MouseEventHandler(this.tabControl_Main_MouseDown);
            this.tabControl_Main.MouseHover += new EventHandler(this.tabControl_Main_MouseHover);
            this.tabControl_Main.MouseUp += new MouseEventHandler(this.tabControl_Main_MouseUp);
            this.tabControl_Main.Validated += new EventHandler(this.tabControl_Main_Validated);
            // 
            // tabPage_Control
            // 
            this.tabPage_Control.BackColor = Color.Transparent;
            this.tabPage_Control.BackgroundImageLayout = ImageLayout.None;
            this.tabPage_Control.CausesValidation = false;
            this.tabPage_Control.Controls.Add(this.gravityStep_SelectionMenu1);
            this.tabPage_Control.Controls.Add(this.panel_Identify_Scanner);
            this.tabPage_Control.Controls.Add(this.panel7);
            this.tabPage_Control.Controls.Add(this.panel6);
            this.tabPage_Control.Controls.Add(this.panel5);
            this.tabPage_Control.Controls.Add(this.pictureBox_RMS);
            this.tabPage_Control.Location = new Point(4, 46);
            this.tabPage_Control.Margin = new Padding(0);
            this.tabPage_Control.Name = "tabPage_Control";
            this.tabPage_Control.Size = new Size(988, 596);
            this.tabPage_Control.TabIndex = 0;
            this.tabPage_Control.Text = "Automated Scanning";
            this.tabPage_Control.Click += new EventHandler(this.tabPage_Control_Click);
            this.tabPage_Control.Paint += new PaintEventHandler(this.tabPage_Control_Paint);
            // 
            // gravityStep_SelectionMenu1
            // 
            this.gravityStep_SelectionMenu1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gravityStep_SelectionMenu1.BackColor = Color.Transparent;
            this.gravityStep_SelectionMenu1.BackgroundImageLayout = ImageLayout.None;
            this.gravityStep_SelectionMenu1.CausesValidation = false;
            this.gravityStep_SelectionMenu1.Location = new Point(27, 0);
            this.gravityStep_SelectionMenu1.Margin = new Padding(0);
            this.gravityStep_SelectionMenu1.Name = "gravityStep_SelectionMenu1";
            this.gravityStep_SelectionMenu1.Size = new Size(296, 215);
            this.gravityStep_SelectionMenu1.TabIndex = 67;
            this.gravityStep_SelectionMenu1.Visible = false;
            this.gravityStep_SelectionMenu1.OnOrientationSelected += new Paint_Brush_Mantis_Gekko_M2M.GravityStep_SelectionMenu.ScanOrientationSelectionDelegate(this.GravityStep_SelectionMenu1_OnOrientationSelected);
            this.gravityStep_SelectionMenu1.Load += new EventHandler(this.GravityStep_SelectionMenu1_Load);
            // 
            // panel_Identify_Scanner
            // 
            this.panel_Identify_Scanner.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.panel_Identify_Scanner.Controls.Add(this.rmsManualHeadSelection1);
            this.panel_Identify_Scanner.Controls.Add(this.tableLayoutPanel6);
            this.panel_Identify_Scanner.Location = new Point(382, 472);
            this.panel_Identify_Scanner.Name = "panel_Identify_Scanner";
            this.panel_Identify_Scanner.Size = new Size(10755, 7017);
            this.panel_Identify_Scanner.TabIndex = 66;
            this.panel_Identify_Scanner.Paint += new PaintEventHandler(this.panel_Paint_Grey_SmallRadius);
            // 
            // rmsManualHeadSelection1
            // 
            this.rmsManualHeadSelection1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.rmsManualHeadSelection1.Font = new Font("Arial", 6.75F);
            this.rmsManualHeadSelection1.Location = new Point(140, 481);
            this.rmsManualHeadSelection1.Margin = new Padding(6, 5, 6, 5);
            this.rmsManualHeadSelection1.Name = "rmsManualHeadSelection1";
            this.rmsManualHeadSelection1.Size = new Size(633, 415);
            this.rmsManualHeadSelection1.TabIndex = 7;
            this.rmsManualHeadSelection1.Visible = false;
            this.rmsManualHeadSelection1.OnDeviceSelected += new Paint_Brush_Mantis_Gekko_M2M.RMSManualHeadSelection.DeviceSelectionDelegate(this.rmsManualHeadSelection1_OnDeviceSelected);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.button3D_Calibrate, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.label_Identify_Scanner_Text, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.label39, 0, 0);
            this.tableLayoutPanel6.Location = new Point(62, 93);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 3;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 37.5F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 37.5F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel6.Size = new Size(876, 380);
            this.tableLayoutPanel6.TabIndex = 62;
            // 
            // button3D_Calibrate
            // 
            this.button3D_Calibrate.Dock = DockStyle.Fill;
            this.button3D_Calibrate.Font = new Font("Arial", 14.25F);
            this.button3D_Calibrate.ForeColor = Color.White;
            this.button3D_Calibrate.ForeColor2 = SystemColors.ControlText;
            this.button3D_Calibrate.Location = new Point(4, 241);
            this.button3D_Calibrate.Margin = new Padding(4);
            this.button3D_Calibrate.Name = "button3D_Calibrate";
            this.button3D_Calibrate.Size = new Size(868, 135);
            this.button3D_Calibrate.TabIndex = 75;
            this.button3D_Calibrate.Text_Button = "Identify Scanner";
            this.button3D_Calibrate.Load += new EventHandler(this.button3D_Calibrate_Load);
            this.button3D_Calibrate.Click += new EventHandler(this.button_Calibrate_Click);
            // 
            // label_Identify_Scanner_Text
            // 
            this.label_Identify_Scanner_Text.AutoSize = true;
            this.label_Identify_Scanner_Text.Dock = DockStyle.Fill;
            this.label_Identify_Scanner_Text.Font = new Font("Arial", 12F);
            this.label_Identify_Scanner_Text.Location = new Point(3, 95);
            this.label_Identify_Scanner_Text.Name = "label_Identify_Scanner_Text";
            this.label_Identify_Scanner_Text.Size = new Size(870, 142);
            this.label_Identify_Scanner_Text.TabIndex = 76;
            this.label_Identify_Scanner_Text.Text = resources.GetString("label_Identify_Scanner_Text.Text");
            this.label_Identify_Scanner_Text.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Dock = DockStyle.Fill;
            this.label39.Font = new Font("Arial", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new Point(3, 0);
            this.label39.Name = "label39";
            this.label39.Size = new Size(870, 95);
            this.label39.TabIndex = 62;
            this.label39.Text = "Pre-Scan Setup";
            this.label39.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel_Y_Options);
            this.panel7.Controls.Add(this.label23);
            this.panel7.Controls.Add(this.panel_X_Options);
            this.panel7.Location = new Point(339, 6);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(315, 553);
            this.panel7.TabIndex = 65;
            this.panel7.Paint += new PaintEventHandler(this.panel_Paint_Grey);
            // 
            // panel_Y_Options
            // 
            this.panel_Y_Options.Controls.Add(this.textBox_Y_Increment);
            this.panel_Y_Options.Controls.Add(this.textBox_Y_Travel_Distance);
            this.panel_Y_Options.Controls.Add(this.label32);
            this.panel_Y_Options.Controls.Add(this.label33);
            this.panel_Y_Options.Controls.Add(this.label_ScannerTravel_1);
            this.panel_Y_Options.Controls.Add(this.label4);
            this.panel_Y_Options.Controls.Add(this.label_Dist_Unit);
            this.panel_Y_Options.Location = new Point(3, 40);
            this.panel_Y_Options.Name = "panel_Y_Options";
            this.panel_Y_Options.Size = new Size(308, 143);
            this.panel_Y_Options.TabIndex = 61;
            this.panel_Y_Options.Paint += new PaintEventHandler(this.Panel_Y_Options_Paint);
            // 
            // textBox_Y_Increment
            // 
            this.textBox_Y_Increment.Font = new Font("Arial", 14.25F);
            this.textBox_Y_Increment.Location = new Point(59, 103);
            this.textBox_Y_Increment.Name = "textBox_Y_Increment";
            this.textBox_Y_Increment.Size = new Size(174, 29);
            this.textBox_Y_Increment.TabIndex = 33;
            this.textBox_Y_Increment.TextChanged += new EventHandler(this.textBox_Y_Increment_TextChanged);
            this.textBox_Y_Increment.KeyPress += new KeyPressEventHandler(this.textBox_Numberic_Check_KeyPress);
            this.textBox_Y_Increment.MouseUp += new MouseEventHandler(this.textBox_Start_Keyboard_Y_Increment);
            this.textBox_Y_Increment.PreviewKeyDown += new PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // textBox_Y_Travel_Distance
            // 
            this.textBox_Y_Travel_Distance.Font = new Font("Arial", 14.25F);
            this.textBox_Y_Travel_Distance.Location = new Point(59, 46);
            this.textBox_Y_Travel_Distance.Name = "textBox_Y_Travel_Distance";
            this.textBox_Y_Travel_Distance.Size = new Size(174, 29);
            this.textBox_Y_Travel_Distance.TabIndex = 30;
            this.textBox_Y_Travel_Distance.TextChanged += new EventHandler(this.textBox_Y_Travel_Distance_TextChanged);
            this.textBox_Y_Travel_Distance.KeyPress += new KeyPressEventHandler(this.textBox_Numberic_Check_KeyPress);
            this.textBox_Y_Travel_Distance.MouseUp += new MouseEventHandler(this.textBox_Start_Keyboard_Y_Travel_Distance);
            this.textBox_Y_Travel_Distance.PreviewKeyDown += new PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // label32
            // 
            this.label32.AutoEllipsis = true;
            this.label32.AutoSize = true;
            this.label32.Font = new Font("Arial", 12F);
            this.label32.ForeColor = Color.Black;
            this.label32.ImageAlign = ContentAlignment.TopLeft;
            this.label32.Location = new Point(11, 79);
            this.label32.Name = "label32";
            this.label32.Size = new Size(212, 18);
            this.label32.TabIndex = 31;
            this.label32.Text = "Forward step (single channel)";
            this.label32.Click += new EventHandler(this.label32_Click);
            // 
            // label33
            // 
            this.label33.Font = new Font("Arial", 12F);
            this.label33.ImageAlign = ContentAlignment.MiddleRight;
            this.label33.Location = new Point(220, 104);
            this.label33.Name = "label33";
            this.label33.Size = new Size(64, 26);
            this.label33.TabIndex = 32;
            this.label33.Text = "mm";
            this.label33.TextAlign = ContentAlignment.MiddleRight;
            this.label33.Click += new EventHandler(this.label33_Click);
            // 
            // label_ScannerTravel_1
            // 
            this.label_ScannerTravel_1.AutoSize = true;
            this.label_ScannerTravel_1.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.label_ScannerTravel_1.ForeColor = Color.Green;
            this.label_ScannerTravel_1.Location = new Point(3, -1);
            this.label_ScannerTravel_1.Name = "label_ScannerTravel_1";
            this.label_ScannerTravel_1.Size = new Size(113, 19);
            this.label_ScannerTravel_1.TabIndex = 0;
            this.label_ScannerTravel_1.Text = "Tractor Travel";
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 12F);
            this.label4.ForeColor = Color.Black;
            this.label4.ImageAlign = ContentAlignment.TopLeft;
            this.label4.Location = new Point(11, 23);
            this.label4.Name = "label4";
            this.label4.Size = new Size(112, 18);
            this.label4.TabIndex = 28;
            this.label4.Text = "Travel distance";
            // 
            // label_Dist_Unit
            // 
            this.label_Dist_Unit.Font = new Font("Arial", 12F);
            this.label_Dist_Unit.ImageAlign = ContentAlignment.MiddleRight;
            this.label_Dist_Unit.Location = new Point(220, 47);
            this.label_Dist_Unit.Name = "label_Dist_Unit";
            this.label_Dist_Unit.Size = new Size(64, 26);
            this.label_Dist_Unit.TabIndex = 29;
            this.label_Dist_Unit.Text = "mm";
            this.label_Dist_Unit.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Arial", 18F);
            this.label23.Location = new Point(38, 3);
            this.label23.Name = "label23";
            this.label23.Size = new Size(144, 27);
            this.label23.TabIndex = 60;
            this.label23.Text = "2. Trajectory";
            // 
            // panel_X_Options
            // 
            this.panel_X_Options.Controls.Add(this.panel_Arm_Speed);
            this.panel_X_Options.Controls.Add(this.button3D_ScanPathIllustration);
            this.panel_X_Options.Controls.Add(this.label_ScannerAxis_1);
            this.panel_X_Options.Controls.Add(this.textBox_X_Probe_Start_Offset);
            this.panel_X_Options.Controls.Add(this.textBox_X_Probe_Width);
            this.panel_X_Options.Controls.Add(this.textBox_X_Probe_Step);
            this.panel_X_Options.Controls.Add(this.textBox_X_Scan_Width);
            this.panel_X_Options.Controls.Add(this.label21);
            this.panel_X_Options.Controls.Add(this.label22);
            this.panel_X_Options.Controls.Add(this.label5);
            this.panel_X_Options.Controls.Add(this.label8);
            this.panel_X_Options.Controls.Add(this.label6);
            this.panel_X_Options.Controls.Add(this.label7);
            this.panel_X_Options.Controls.Add(this.label9);
            this.panel_X_Options.Controls.Add(this.label10);
            this.panel_X_Options.Location = new Point(3, 190);
            this.panel_X_Options.Name = "panel_X_Options";
            this.panel_X_Options.Size = new Size(308, 316);
            this.panel_X_Options.TabIndex = 59;
            this.panel_X_Options.Paint += new PaintEventHandler(this.panel_X_Options_Paint);
            // 
            // panel_Arm_Speed
            // 
            this.panel_Arm_Speed.Controls.Add(this.tableLayoutPanel19);
            this.panel_Arm_Speed.Controls.Add(this.label43);
            this.panel_Arm_Speed.Location = new Point(7, 138);
            this.panel_Arm_Speed.Name = "panel_Arm_Speed";
            this.panel_Arm_Speed.Size = new Size(298, 103);
            this.panel_Arm_Speed.TabIndex = 76;
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.ColumnCount = 3;
            this.tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel19.Controls.Add(this.radioButton_Arm_Speed_Slow, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.radioButton_Arm_Speed_Medium, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.radioButton_Arm_Speed_Fast, 0, 0);
            this.tableLayoutPanel19.Location = new Point(6, 21);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 1;
            this.tableLayoutPanel19.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel19.Size = new Size(280, 58);
            this.tableLayoutPanel19.TabIndex = 1;
            // 
            // radioButton_Arm_Speed_Slow
            // 
            this.radioButton_Arm_Speed_Slow.Appearance = Appearance.Button;
            this.radioButton_Arm_Speed_Slow.Dock = DockStyle.Fill;
            this.radioButton_Arm_Speed_Slow.FlatAppearance.BorderSize = 0;
            this.radioButton_Arm_Speed_Slow.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.radioButton_Arm_Speed_Slow.FlatStyle = FlatStyle.Flat;
            this.radioButton_Arm_Speed_Slow.Font = new Font("Arial", 12F);
            this.radioButton_Arm_Speed_Slow.Location = new Point(189, 3);
            this.radioButton_Arm_Speed_Slow.Name = "radioButton_Arm_Speed_Slow";
            this.radioButton_Arm_Speed_Slow.Size = new Size(88, 52);
            this.radioButton_Arm_Speed_Slow.TabIndex = 9;
            this.radioButton_Arm_Speed_Slow.Text = "Slow";
            this.radioButton_Arm_Speed_Slow.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButton_Arm_Speed_Slow.UseVisualStyleBackColor = true;
            this.radioButton_Arm_Speed_Slow.CheckedChanged += new EventHandler(this.RadioButton_Arm_Speed_Slow_CheckedChanged);
            this.radioButton_Arm_Speed_Slow.Paint += new PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_Arm_Speed_Medium
            // 
            this.radioButton_Arm_Speed_Medium.Appearance = Appearance.Button;
            this.radioButton_Arm_Speed_Medium.Dock = DockStyle.Fill;
            this.radioButton_Arm_Speed_Medium.FlatAppearance.BorderSize = 0;
            this.radioButton_Arm_Speed_Medium.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.radioButton_Arm_Speed_Medium.FlatStyle = FlatStyle.Flat;
            this.radioButton_Arm_Speed_Medium.Font = new Font("Arial", 12F);
            this.radioButton_Arm_Speed_Medium.Location = new Point(96, 3);
            this.radioButton_Arm_Speed_Medium.Name = "radioButton_Arm_Speed_Medium";
            this.radioButton_Arm_Speed_Medium.Size = new Size(87, 52);
            this.radioButton_Arm_Speed_Medium.TabIndex = 8;
            this.radioButton_Arm_Speed_Medium.Text = "Medium";
            this.radioButton_Arm_Speed_Medium.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButton_Arm_Speed_Medium.UseVisualStyleBackColor = true;
            this.radioButton_Arm_Speed_Medium.CheckedChanged += new EventHandler(this.RadioButton_Arm_Speed_Medium_CheckedChanged);
            this.radioButton_Arm_Speed_Medium.Paint += new PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_Arm_Speed_Fast
            // 
            this.radioButton_Arm_Speed_Fast.Appearance = Appearance.Button;
            this.radioButton_Arm_Speed_Fast.Checked = true;
            this.radioButton_Arm_Speed_Fast.Dock = DockStyle.Fill;
            this.radioButton_Arm_Speed_Fast.FlatAppearance.BorderSize = 0;
            this.radioButton_Arm_Speed_Fast.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.radioButton_Arm_Speed_Fast.FlatStyle = FlatStyle.Flat;
            this.radioButton_Arm_Speed_Fast.Font = new Font("Arial", 12F);
            this.radioButton_Arm_Speed_Fast.Location = new Point(3, 3);
            this.radioButton_Arm_Speed_Fast.Name = "radioButton_Arm_Speed_Fast";
            this.radioButton_Arm_Speed_Fast.Size = new Size(87, 52);
            this.radioButton_Arm_Speed_Fast.TabIndex = 7;
            this.radioButton_Arm_Speed_Fast.TabStop = true;
            this.radioButton_Arm_Speed_Fast.Text = "Fast";
            this.radioButton_Arm_Speed_Fast.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButton_Arm_Speed_Fast.UseVisualStyleBackColor = true;
            this.radioButton_Arm_Speed_Fast.CheckedChanged += new EventHandler(this.RadioButton_Arm_Speed_Fast_CheckedChanged);
            this.radioButton_Arm_Speed_Fast.Paint += new PaintEventHandler(this.radioButton_Paint);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new Font("Arial", 12F);
            this.label43.ForeColor = Color.Black;
            this.label43.Location = new Point(3, 0);
            this.label43.Name = "label43";
            this.label43.Size = new Size(152, 18);
            this.label43.TabIndex = 0;
            this.label43.Text = "Scanning arm speed";
            // 
            // button3D_ScanPathIllustration
            // 
            this.button3D_ScanPathIllustration.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.button3D_ScanPathIllustration.Font = new Font("Arial", 12F);
            this.button3D_ScanPathIllustration.ForeColor = Color.White;
            this.button3D_ScanPathIllustration.ForeColor2 = SystemColors.ControlText;
            this.button3D_ScanPathIllustration.Location = new Point(17, 249);
            this.button3D_ScanPathIllustration.Margin = new Padding(4);
            this.button3D_ScanPathIllustration.Name = "button3D_ScanPathIllustration";
            this.button3D_ScanPathIllustration.Size = new Size(267, 60);
            this.button3D_ScanPathIllustration.TabIndex = 75;
            this.button3D_ScanPathIllustration.Text_Button = "View Phased Array Scan Path";
            this.button3D_ScanPathIllustration.Click += new EventHandler(this.button3D2_Click);
            // 
            // label_ScannerAxis_1
            // 
            this.label_ScannerAxis_1.AutoSize = true;
            this.label_ScannerAxis_1.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.label_ScannerAxis_1.ForeColor = Color.Red;
            this.label_ScannerAxis_1.Location = new Point(3, 0);
            this.label_ScannerAxis_1.Name = "label_ScannerAxis_1";
            this.label_ScannerAxis_1.Size = new Size(116, 19);
            this.label_ScannerAxis_1.TabIndex = 68;
            this.label_ScannerAxis_1.Text = "Scanning Arm";
            // 
            // textBox_X_Probe_Start_Offset
            // 
            this.textBox_X_Probe_Start_Offset.Font = new Font("Arial", 14.25F);
            this.textBox_X_Probe_Start_Offset.Location = new Point(59, 102);
            this.textBox_X_Probe_Start_Offset.Name = "textBox_X_Probe_Start_Offset";
            this.textBox_X_Probe_Start_Offset.Size = new Size(174, 29);
            this.textBox_X_Probe_Start_Offset.TabIndex = 67;
            this.textBox_X_Probe_Start_Offset.TextChanged += new EventHandler(this.textBox_X_Probe_Start_Offset_TextChanged);
            this.textBox_X_Probe_Start_Offset.KeyPress += new KeyPressEventHandler(this.textBox_Numberic_Check_KeyPress);
            this.textBox_X_Probe_Start_Offset.MouseUp += new MouseEventHandler(this.textBox_Start_Keyboard_X_Probe_Start_Offset);
            this.textBox_X_Probe_Start_Offset.PreviewKeyDown += new PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // textBox_X_Probe_Width
            // 
            this.textBox_X_Probe_Width.Font = new Font("Arial", 14.25F);
            this.textBox_X_Probe_Width.Location = new Point(59, 213);
            this.textBox_X_Probe_Width.Name = "textBox_X_Probe_Width";
            this.textBox_X_Probe_Width.Size = new Size(174, 29);
            this.textBox_X_Probe_Width.TabIndex = 66;
            this.textBox_X_Probe_Width.TextChanged += new EventHandler(this.textBox_X_Probe_Overlap_TextChanged);
            this.textBox_X_Probe_Width.KeyPress += new KeyPressEventHandler(this.textBox_Numberic_Check_KeyPress);
            this.textBox_X_Probe_Width.MouseUp += new MouseEventHandler(this.textBox_Start_Keyboard_X_Probe_Width);
            this.textBox_X_Probe_Width.PreviewKeyDown += new PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // textBox_X_Probe_Step
            // 
            this.textBox_X_Probe_Step.Font = new Font("Arial", 14.25F);
            this.textBox_X_Probe_Step.Location = new Point(59, 158);
            this.textBox_X_Probe_Step.Name = "textBox_X_Probe_Step";
            this.textBox_X_Probe_Step.Size = new Size(174, 29);
            this.textBox_X_Probe_Step.TabIndex = 65;
            this.textBox_X_Probe_Step.TextChanged += new EventHandler(this.textBox_X_Probe_Width_TextChanged);
            this.textBox_X_Probe_Step.KeyPress += new KeyPressEventHandler(this.textBox_Numberic_Check_KeyPress);
            this.textBox_X_Probe_Step.MouseUp += new MouseEventHandler(this.textBox_Start_Keyboard_X_Probe_Step);
            this.textBox_X_Probe_Step.PreviewKeyDown += new PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // textBox_X_Scan_Width
            // 
            this.textBox_X_Scan_Width.Font = new Font("Arial", 14.25F);
            this.textBox_X_Scan_Width.Location = new Point(59, 46);
            this.textBox_X_Scan_Width.Name = "textBox_X_Scan_Width";
            this.textBox_X_Scan_Width.Size = new Size(174, 29);
            this.textBox_X_Scan_Width.TabIndex = 64;
            this.textBox_X_Scan_Width.KeyPress += new KeyPressEventHandler(this.textBox_Numberic_Check_KeyPress);
            this.textBox_X_Scan_Width.MouseUp += new MouseEventHandler(this.textBox_Start_Keyboard_X_Scan_Width);
            this.textBox_X_Scan_Width.PreviewKeyDown += new PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // label21
            // 
            this.label21.Font = new Font("Arial", 12F);
            this.label21.Location = new Point(219, 48);
            this.label21.Name = "label21";
            this.label21.Size = new Size(65, 27);
            this.label21.TabIndex = 63;
            this.label21.Text = "mm";
            this.label21.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.AutoEllipsis = true;
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Arial", 12F);
            this.label22.ForeColor = Color.Black;
            this.label22.ImageAlign = ContentAlignment.TopLeft;
            this.label22.Location = new Point(11, 25);
            this.label22.Name = "label22";
            this.label22.Size = new Size(84, 18);
            this.label22.TabIndex = 62;
            this.label22.Text = "Scan width";
            // 
            // label5
            // 
            this.label5.AutoEllipsis = true;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Arial", 12F);
            this.label5.ForeColor = Color.Black;
            this.label5.ImageAlign = ContentAlignment.TopLeft;
            this.label5.Location = new Point(11, 192);
            this.label5.Name = "label5";
            this.label5.Size = new Size(195, 18);
            this.label5.TabIndex = 59;
            this.label5.Text = "Probe active element width";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();

        }
    }
}
