namespace RMS_UI
{
    partial class CScanForm
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.button10 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.Visual2DMaximize_radioButton = new System.Windows.Forms.RadioButton();
            this.Visual2D_3D_Maximize_radioButton = new System.Windows.Forms.RadioButton();
            this.Visual3DMaximize_radioButton = new System.Windows.Forms.RadioButton();
            this.button14 = new System.Windows.Forms.Button();
            this.comboBox_LayerSelectorDuringScan = new System.Windows.Forms.ComboBox();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.button23 = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.drawCscan1 = new DrawCscan();
            this.drawCscan3D1 = new DrawCscan3D();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.button11 = new System.Windows.Forms.Button();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.minMaxThresholdControl1 = new MinMaxThresholdControl();
            this.listBoxOtherStatistics = new System.Windows.Forms.ListBox();
            this.listBoxMinimum = new System.Windows.Forms.ListBox();
            this.listBoxMaximum = new System.Windows.Forms.ListBox();
            this.button12 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.checkBox21 = new System.Windows.Forms.CheckBox();
            this.button7 = new System.Windows.Forms.Button();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxLayerSelector = new System.Windows.Forms.ComboBox();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox3DLayer_Top = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox3DLayer_Bottom = new System.Windows.Forms.ComboBox();
            this.checkBox18 = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxApply1 = new TextBoxApply();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.button6 = new System.Windows.Forms.Button();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.checkBox16 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.trackBar2 = new System.Windows.Forms.TrackBar();
            this.TimerDrawing = new System.Windows.Forms.Timer(this.components);
            this.timerAnimation = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Controls.Add(this.button10, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.button1, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.button17, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.button13, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.Visual2DMaximize_radioButton, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.Visual2D_3D_Maximize_radioButton, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.Visual3DMaximize_radioButton, 6, 0);
            this.tableLayoutPanel4.Controls.Add(this.button14, 7, 0);
            this.tableLayoutPanel4.Controls.Add(this.comboBox_LayerSelectorDuringScan, 8, 0);
            this.tableLayoutPanel4.Controls.Add(this.trackBar1, 9, 0);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel6, 10, 0);
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutPanel4.Size = new System.Drawing.Size(1000, 34);
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.ColumnCount = 11;
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // button10
            // 
            this.button10.Size = new System.Drawing.Size(80, 28);
            this.button10.Text = "New Scan";
            this.button10.Name = "button10";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button1
            // 
            this.button1.Size = new System.Drawing.Size(110, 28);
            this.button1.Text = "Start Scan (F11)";
            this.button1.Enabled = false;
            this.button1.Name = "button1";
            // 
            // button17
            // 
            this.button17.Size = new System.Drawing.Size(70, 28);
            this.button17.Text = "Pause";
            this.button17.Enabled = false;
            this.button17.Name = "button17";
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // button13
            // 
            this.button13.Size = new System.Drawing.Size(70, 28);
            this.button13.Text = "Abort";
            this.button13.Name = "button13";
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // Visual2DMaximize_radioButton
            // 
            this.Visual2DMaximize_radioButton.Size = new System.Drawing.Size(45, 28);
            this.Visual2DMaximize_radioButton.Text = "2D";
            this.Visual2DMaximize_radioButton.Checked = true;
            this.Visual2DMaximize_radioButton.Name = "Visual2DMaximize_radioButton";
            this.Visual2DMaximize_radioButton.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // Visual2D_3D_Maximize_radioButton
            // 
            this.Visual2D_3D_Maximize_radioButton.Size = new System.Drawing.Size(70, 28);
            this.Visual2D_3D_Maximize_radioButton.Text = "2D + 3D";
            this.Visual2D_3D_Maximize_radioButton.Name = "Visual2D_3D_Maximize_radioButton";
            this.Visual2D_3D_Maximize_radioButton.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // Visual3DMaximize_radioButton
            // 
            this.Visual3DMaximize_radioButton.Size = new System.Drawing.Size(45, 28);
            this.Visual3DMaximize_radioButton.Text = "3D";
            this.Visual3DMaximize_radioButton.Name = "Visual3DMaximize_radioButton";
            this.Visual3DMaximize_radioButton.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // button14
            // 
            this.button14.Size = new System.Drawing.Size(60, 28);
            this.button14.Text = "2D / 3D";
            this.button14.Name = "button14";
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // comboBox_LayerSelectorDuringScan
            // 
            this.comboBox_LayerSelectorDuringScan.Size = new System.Drawing.Size(120, 24);
            this.comboBox_LayerSelectorDuringScan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LayerSelectorDuringScan.Name = "comboBox_LayerSelectorDuringScan";
            this.comboBox_LayerSelectorDuringScan.SelectedIndexChanged += new System.EventHandler(this.comboBox_LayerSelectorDuringScan_SelectedIndexChanged);
            // 
            // trackBar1
            // 
            this.trackBar1.Size = new System.Drawing.Size(150, 28);
            this.trackBar1.Minimum = 10;
            this.trackBar1.Maximum = 1000;
            this.trackBar1.Value = 50;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Controls.Add(this.button23, 0, 0);
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(100, 30);
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // button23
            // 
            this.button23.Size = new System.Drawing.Size(94, 24);
            this.button23.Text = "Lock A-scan";
            this.button23.Name = "button23";
            this.button23.Click += new System.EventHandler(this.button23_Click);
            // 
            // splitContainer1
            // 
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.drawCscan1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.drawCscan3D1);
            this.splitContainer1.Location = new System.Drawing.Point(0, 66);
            this.splitContainer1.Size = new System.Drawing.Size(700, 634);
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.SplitterDistance = 350;
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Splitter_MouseUp);
            // 
            // drawCscan1
            // 
            this.drawCscan1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawCscan1.Name = "drawCscan1";
            // 
            // drawCscan3D1
            // 
            this.drawCscan3D1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawCscan3D1.Name = "drawCscan3D1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(700, 66);
            this.tabControl1.Size = new System.Drawing.Size(300, 634);
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Name = "tabControl1";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.groupBox7);
            this.tabPage7.Controls.Add(this.button11);
            this.tabPage7.Controls.Add(this.checkBox11);
            this.tabPage7.Controls.Add(this.checkBox7);
            this.tabPage7.Controls.Add(this.minMaxThresholdControl1);
            this.tabPage7.Controls.Add(this.listBoxOtherStatistics);
            this.tabPage7.Controls.Add(this.listBoxMinimum);
            this.tabPage7.Controls.Add(this.listBoxMaximum);
            this.tabPage7.Controls.Add(this.button12);
            this.tabPage7.Controls.Add(this.button16);
            this.tabPage7.Controls.Add(this.comboBox2);
            this.tabPage7.Controls.Add(this.checkBox17);
            this.tabPage7.Controls.Add(this.checkBox21);
            this.tabPage7.Controls.Add(this.button7);
            this.tabPage7.Controls.Add(this.checkBox15);
            this.tabPage7.Text = "Analysis";
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Click += new System.EventHandler(this.tabPage7_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.radioButton1);
            this.groupBox7.Controls.Add(this.radioButton3);
            this.groupBox7.Controls.Add(this.radioButton4);
            this.groupBox7.Location = new System.Drawing.Point(6, 6);
            this.groupBox7.Size = new System.Drawing.Size(280, 48);
            this.groupBox7.Text = "Statistics";
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Enter += new System.EventHandler(this.groupBox7_Enter);
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(6, 20);
            this.radioButton1.Size = new System.Drawing.Size(50, 22);
            this.radioButton1.Text = "Off";
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(60, 20);
            this.radioButton3.Size = new System.Drawing.Size(100, 22);
            this.radioButton3.Text = "Whole scan";
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.Location = new System.Drawing.Point(165, 20);
            this.radioButton4.Size = new System.Drawing.Size(110, 22);
            this.radioButton4.Text = "Selected area";
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(6, 58);
            this.button11.Size = new System.Drawing.Size(180, 26);
            this.button11.Text = "Select area for analysis";
            this.button11.Enabled = false;
            this.button11.Name = "button11";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // checkBox11
            // 
            this.checkBox11.Location = new System.Drawing.Point(6, 88);
            this.checkBox11.Size = new System.Drawing.Size(140, 22);
            this.checkBox11.Text = "Show selected area";
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.CheckedChanged += new System.EventHandler(this.checkBox11_CheckedChanged);
            // 
            // checkBox7
            // 
            this.checkBox7.Location = new System.Drawing.Point(150, 88);
            this.checkBox7.Size = new System.Drawing.Size(130, 22);
            this.checkBox7.Text = "Colour threshold";
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox7_CheckedChanged);
            // 
            // minMaxThresholdControl1
            // 
            this.minMaxThresholdControl1.Location = new System.Drawing.Point(6, 114);
            this.minMaxThresholdControl1.Size = new System.Drawing.Size(280, 75);
            this.minMaxThresholdControl1.Name = "minMaxThresholdControl1";
            this.minMaxThresholdControl1.OnValueChangeEvent += new RMS_UI.MinMaxThresholdControl.ValueChange(this.minMaxThresholdControl1_OnValueChangeEvent);
            this.minMaxThresholdControl1.OnValueChangeCompleted += new RMS_UI.MinMaxThresholdControl.ValueChange(this.minMaxThresholdControl1_OnValueChangeCompleted);
            // 
            // listBoxOtherStatistics
            // 
            this.listBoxOtherStatistics.Location = new System.Drawing.Point(6, 194);
            this.listBoxOtherStatistics.Size = new System.Drawing.Size(280, 56);
            this.listBoxOtherStatistics.Name = "listBoxOtherStatistics";
            this.listBoxOtherStatistics.SelectedIndexChanged += new System.EventHandler(this.listBoxOtherStatistics_SelectedIndexChanged);
            // 
            // listBoxMinimum
            // 
            this.listBoxMinimum.Location = new System.Drawing.Point(6, 254);
            this.listBoxMinimum.Size = new System.Drawing.Size(280, 102);
            this.listBoxMinimum.Name = "listBoxMinimum";
            this.listBoxMinimum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxMinimum_MouseDown);
            this.listBoxMinimum.SelectedIndexChanged += new System.EventHandler(this.listBoxMinimum_SelectedIndexChanged);
            this.listBoxMinimum.VisibleChanged += new System.EventHandler(this.listBoxMinimum_VisibleChanged);
            // 
            // listBoxMaximum
            // 
            this.listBoxMaximum.Location = new System.Drawing.Point(6, 360);
            this.listBoxMaximum.Size = new System.Drawing.Size(280, 102);
            this.listBoxMaximum.Name = "listBoxMaximum";
            this.listBoxMaximum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxMaximum_MouseDown);
            this.listBoxMaximum.SelectedIndexChanged += new System.EventHandler(this.listBoxMaximum_SelectedIndexChanged);
            this.listBoxMaximum.VisibleChanged += new System.EventHandler(this.listBoxMaximum_VisibleChanged);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(6, 468);
            this.button12.Size = new System.Drawing.Size(136, 26);
            this.button12.Text = "Copy statistics";
            this.button12.Name = "button12";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(148, 468);
            this.button16.Size = new System.Drawing.Size(138, 26);
            this.button16.Text = "Export area to CSV";
            this.button16.Name = "button16";
            this.button16.Click += new System.EventHandler(this.button14_Click_1);
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(6, 500);
            this.comboBox2.Size = new System.Drawing.Size(136, 24);
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Items.AddRange(new object[] {
            "No filter", "Median filter", "Low-pass filter"});
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // checkBox17
            // 
            this.checkBox17.Location = new System.Drawing.Point(148, 500);
            this.checkBox17.Size = new System.Drawing.Size(138, 22);
            this.checkBox17.Text = "Show datum";
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.CheckedChanged += new System.EventHandler(this.checkBox17_CheckedChanged);
            // 
            // checkBox21
            // 
            this.checkBox21.Location = new System.Drawing.Point(6, 528);
            this.checkBox21.Size = new System.Drawing.Size(136, 22);
            this.checkBox21.Text = "Show scales";
            this.checkBox21.Checked = true;
            this.checkBox21.Name = "checkBox21";
            this.checkBox21.CheckedChanged += new System.EventHandler(this.checkBox21_CheckedChanged);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(6, 556);
            this.button7.Size = new System.Drawing.Size(136, 26);
            this.button7.Text = "Select area for 3D";
            this.button7.Name = "button7";
            this.button7.Click += new System.EventHandler(this.button7_Click_1);
            // 
            // checkBox15
            // 
            this.checkBox15.Location = new System.Drawing.Point(148, 558);
            this.checkBox15.Size = new System.Drawing.Size(138, 22);
            this.checkBox15.Text = "Show 3D area";
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.CheckedChanged += new System.EventHandler(this.checkBox15_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.comboBoxLayerSelector);
            this.tabPage2.Controls.Add(this.checkBox12);
            this.tabPage2.Text = "Layers";
            this.tabPage2.Name = "tabPage2";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "2D layer";
            this.label1.Name = "label1";
            // 
            // comboBoxLayerSelector
            // 
            this.comboBoxLayerSelector.Location = new System.Drawing.Point(100, 6);
            this.comboBoxLayerSelector.Size = new System.Drawing.Size(180, 24);
            this.comboBoxLayerSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayerSelector.Name = "comboBoxLayerSelector";
            this.comboBoxLayerSelector.SelectedIndexChanged += new System.EventHandler(this.comboBoxLayerSelector_SelectedIndexChanged);
            // 
            // checkBox12
            // 
            this.checkBox12.Location = new System.Drawing.Point(6, 36);
            this.checkBox12.Size = new System.Drawing.Size(200, 22);
            this.checkBox12.Text = "Flip C-scan horizontally";
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.CheckedChanged += new System.EventHandler(this.checkBox12_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.comboBox1);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.radioButton10);
            this.tabPage3.Controls.Add(this.radioButton11);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.comboBox3DLayer_Top);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.comboBox3DLayer_Bottom);
            this.tabPage3.Controls.Add(this.checkBox18);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.textBoxApply1);
            this.tabPage3.Controls.Add(this.checkBox13);
            this.tabPage3.Controls.Add(this.checkBox2);
            this.tabPage3.Controls.Add(this.radioButton8);
            this.tabPage3.Controls.Add(this.radioButton9);
            this.tabPage3.Controls.Add(this.panel11);
            this.tabPage3.Controls.Add(this.checkBox10);
            this.tabPage3.Controls.Add(this.button6);
            this.tabPage3.Controls.Add(this.checkBox14);
            this.tabPage3.Controls.Add(this.checkBox16);
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.trackBar2);
            this.tabPage3.Text = "3D";
            this.tabPage3.Name = "tabPage3";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(100, 6);
            this.comboBox1.Size = new System.Drawing.Size(180, 24);
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
            "Triangle list", "Triangle strip", "Triangle fan"});
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 10);
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.Text = "Draw mode";
            this.label3.Name = "label3";
            // 
            // radioButton10
            // 
            this.radioButton10.Location = new System.Drawing.Point(6, 36);
            this.radioButton10.Size = new System.Drawing.Size(110, 22);
            this.radioButton10.Text = "Single layer";
            this.radioButton10.Checked = true;
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.CheckedChanged += new System.EventHandler(this.radioButton10_CheckedChanged);
            // 
            // radioButton11
            // 
            this.radioButton11.Location = new System.Drawing.Point(120, 36);
            this.radioButton11.Size = new System.Drawing.Size(160, 22);
            this.radioButton11.Text = "Top and bottom layers";
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.CheckedChanged += new System.EventHandler(this.radioButton11_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 66);
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.Text = "Top layer";
            this.label2.Enabled = false;
            this.label2.Name = "label2";
            // 
            // comboBox3DLayer_Top
            // 
            this.comboBox3DLayer_Top.Location = new System.Drawing.Point(100, 62);
            this.comboBox3DLayer_Top.Size = new System.Drawing.Size(180, 24);
            this.comboBox3DLayer_Top.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3DLayer_Top.Enabled = false;
            this.comboBox3DLayer_Top.Name = "comboBox3DLayer_Top";
            this.comboBox3DLayer_Top.SelectedIndexChanged += new System.EventHandler(this.comboBox3DLayer_Top_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 94);
            this.label4.Size = new System.Drawing.Size(90, 20);
            this.label4.Text = "Bottom layer";
            this.label4.Name = "label4";
            // 
            // comboBox3DLayer_Bottom
            // 
            this.comboBox3DLayer_Bottom.Location = new System.Drawing.Point(100, 90);
            this.comboBox3DLayer_Bottom.Size = new System.Drawing.Size(180, 24);
            this.comboBox3DLayer_Bottom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3DLayer_Bottom.Name = "comboBox3DLayer_Bottom";
            this.comboBox3DLayer_Bottom.SelectedIndexChanged += new System.EventHandler(this.comboBox3DLayer_Bottom_SelectedIndexChanged);
            // 
            // checkBox18
            // 
            this.checkBox18.Location = new System.Drawing.Point(6, 120);
            this.checkBox18.Size = new System.Drawing.Size(200, 22);
            this.checkBox18.Text = "Bottom layer as measured";
            this.checkBox18.Checked = true;
            this.checkBox18.Enabled = false;
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.CheckedChanged += new System.EventHandler(this.checkBox18_CheckedChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(200, 150);
            this.label13.Size = new System.Drawing.Size(40, 20);
            this.label13.Text = "mm";
            this.label13.Name = "label13";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 150);
            this.label5.Size = new System.Drawing.Size(110, 20);
            this.label5.Text = "Top layer offset";
            this.label5.Name = "label5";
            // 
            // textBoxApply1
            // 
            this.textBoxApply1.Location = new System.Drawing.Point(120, 146);
            this.textBoxApply1.Size = new System.Drawing.Size(76, 22);
            this.textBoxApply1.Text = "0";
            this.textBoxApply1.Name = "textBoxApply1";
            this.textBoxApply1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxApply1_KeyUp_1);
            // 
            // checkBox13
            // 
            this.checkBox13.Location = new System.Drawing.Point(6, 176);
            this.checkBox13.Size = new System.Drawing.Size(130, 22);
            this.checkBox13.Text = "Flip 3D";
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.CheckedChanged += new System.EventHandler(this.checkBox13_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(140, 176);
            this.checkBox2.Size = new System.Drawing.Size(140, 22);
            this.checkBox2.Text = "Draw sides";
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged_1);
            // 
            // radioButton8
            // 
            this.radioButton8.Location = new System.Drawing.Point(6, 204);
            this.radioButton8.Size = new System.Drawing.Size(130, 22);
            this.radioButton8.Text = "Edge solid colour";
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
            // 
            // radioButton9
            // 
            this.radioButton9.Location = new System.Drawing.Point(140, 204);
            this.radioButton9.Size = new System.Drawing.Size(140, 22);
            this.radioButton9.Text = "Edge colour map";
            this.radioButton9.Checked = true;
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.CheckedChanged += new System.EventHandler(this.radioButton9_CheckedChanged);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label8);
            this.panel11.Controls.Add(this.panel8);
            this.panel11.Location = new System.Drawing.Point(6, 230);
            this.panel11.Size = new System.Drawing.Size(274, 30);
            this.panel11.Visible = false;
            this.panel11.Name = "panel11";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(0, 6);
            this.label8.Size = new System.Drawing.Size(200, 20);
            this.label8.Text = "Edge colour (double-click)";
            this.label8.Name = "label8";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.panel7);
            this.panel8.Location = new System.Drawing.Point(210, 2);
            this.panel8.Size = new System.Drawing.Size(60, 26);
            this.panel8.BackColor = System.Drawing.Color.Gray;
            this.panel8.Name = "panel8";
            this.panel8.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel8_MouseDoubleClick);
            // 
            // panel7
            // 
            this.panel7.Location = new System.Drawing.Point(3, 3);
            this.panel7.Size = new System.Drawing.Size(54, 20);
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Name = "panel7";
            this.panel7.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel7_MouseDoubleClick);
            // 
            // checkBox10
            // 
            this.checkBox10.Location = new System.Drawing.Point(6, 266);
            this.checkBox10.Size = new System.Drawing.Size(200, 22);
            this.checkBox10.Text = "Edges over the scan width";
            this.checkBox10.Checked = true;
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.CheckedChanged += new System.EventHandler(this.checkBox10_CheckedChanged_1);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(6, 294);
            this.button6.Size = new System.Drawing.Size(136, 26);
            this.button6.Text = "Select area for 3D";
            this.button6.Name = "button6";
            this.button6.Click += new System.EventHandler(this.button6_Click_1);
            // 
            // checkBox14
            // 
            this.checkBox14.Location = new System.Drawing.Point(148, 296);
            this.checkBox14.Size = new System.Drawing.Size(132, 22);
            this.checkBox14.Text = "Show 3D area";
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.CheckedChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            // 
            // checkBox16
            // 
            this.checkBox16.Location = new System.Drawing.Point(6, 326);
            this.checkBox16.Size = new System.Drawing.Size(136, 22);
            this.checkBox16.Text = "Show 3D datum";
            this.checkBox16.Name = "checkBox16";
            this.checkBox16.CheckedChanged += new System.EventHandler(this.checkBox16_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 356);
            this.label6.Size = new System.Drawing.Size(110, 20);
            this.label6.Text = "Turning speed";
            this.label6.Name = "label6";
            // 
            // trackBar2
            // 
            this.trackBar2.Location = new System.Drawing.Point(120, 352);
            this.trackBar2.Size = new System.Drawing.Size(160, 28);
            this.trackBar2.Minimum = 1;
            this.trackBar2.Maximum = 1000;
            this.trackBar2.Value = 1000;
            this.trackBar2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Scroll += new System.EventHandler(this.trackBar2_Scroll);
            // 
            // TimerDrawing
            // 
            this.TimerDrawing.Enabled = true;
            this.TimerDrawing.Interval = 200;
            this.TimerDrawing.Tick += new System.EventHandler(this.TimerDrawing_Tick);
            // 
            // timerAnimation
            // 
            this.timerAnimation.Interval = 20;
            this.timerAnimation.Tick += new System.EventHandler(this.timerAnimation_Tick);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(1000, 30);
            this.label_Title.Text = "C-Scan";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(994, 26);
            // 
            // CScanForm
            // 
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tabControl1);
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Name = "CScanForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "C-Scan";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CScanForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.RadioButton Visual2DMaximize_radioButton;
        private System.Windows.Forms.RadioButton Visual2D_3D_Maximize_radioButton;
        private System.Windows.Forms.RadioButton Visual3DMaximize_radioButton;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.ComboBox comboBox_LayerSelectorDuringScan;
        public System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public DrawCscan drawCscan1;
        public DrawCscan3D drawCscan3D1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.GroupBox groupBox7;
        public System.Windows.Forms.RadioButton radioButton1;
        public System.Windows.Forms.RadioButton radioButton3;
        public System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.CheckBox checkBox7;
        private MinMaxThresholdControl minMaxThresholdControl1;
        public System.Windows.Forms.ListBox listBoxOtherStatistics;
        public System.Windows.Forms.ListBox listBoxMinimum;
        public System.Windows.Forms.ListBox listBoxMaximum;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button16;
        public System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.CheckBox checkBox17;
        private System.Windows.Forms.CheckBox checkBox21;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxLayerSelector;
        private System.Windows.Forms.CheckBox checkBox12;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.RadioButton radioButton10;
        public System.Windows.Forms.RadioButton radioButton11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox3DLayer_Top;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox3DLayer_Bottom;
        private System.Windows.Forms.CheckBox checkBox18;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label5;
        private TextBoxApply textBoxApply1;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.CheckBox checkBox16;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TrackBar trackBar2;
        private System.Windows.Forms.Timer TimerDrawing;
        private System.Windows.Forms.Timer timerAnimation;
    }
}
