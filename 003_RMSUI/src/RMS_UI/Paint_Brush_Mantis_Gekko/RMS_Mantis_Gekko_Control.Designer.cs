
namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    partial class RMS_Mantis_Gekko_Control
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RMS_Mantis_Gekko_Control));
            this.label8.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(219, 219);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 23);
            this.label8.TabIndex = 57;
            this.label8.Text = "mm";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Click += new System.EventHandler(label8_Click);
            // 
            // label6
            // 
            this.label6.AutoEllipsis = true;
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label6.Location = new System.Drawing.Point(11, 137);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(234, 18);
            this.label6.TabIndex = 56;
            this.label6.Text = "Probe step (along scanning arm)";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(219, 104);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 27);
            this.label7.TabIndex = 61;
            this.label7.Text = "mm";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Click += new System.EventHandler(label7_Click);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(219, 160);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 27);
            this.label9.TabIndex = 58;
            this.label9.Text = "mm";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoEllipsis = true;
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label10.Location = new System.Drawing.Point(11, 81);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(246, 18);
            this.label10.TabIndex = 60;
            this.label10.Text = "Probe start offset (to probe centre)";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label_RMSConnected);
            this.panel6.Controls.Add(this.label27);
            this.panel6.Controls.Add(this.panel_Scan_Speed);
            this.panel6.Controls.Add(this.tableLayoutPanel3);
            this.panel6.Location = new System.Drawing.Point(668, 6);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(315, 553);
            this.panel6.TabIndex = 64;
            this.panel6.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint_Grey);
            // 
            // label_RMSConnected
            // 
            this.label_RMSConnected.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RMSConnected.Location = new System.Drawing.Point(10, 162);
            this.label_RMSConnected.Name = "label_RMSConnected";
            this.label_RMSConnected.Size = new System.Drawing.Size(293, 47);
            this.label_RMSConnected.TabIndex = 65;
            this.label_RMSConnected.Text = "label40";
            this.label_RMSConnected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(68, 3);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(206, 27);
            this.label27.TabIndex = 64;
            this.label27.Text = "3. Crawler Control";
            // 
            // panel_Scan_Speed
            // 
            this.panel_Scan_Speed.Controls.Add(this.textBox1);
            this.panel_Scan_Speed.Controls.Add(this.label20);
            this.panel_Scan_Speed.Controls.Add(this.tableLayoutPanel5);
            this.panel_Scan_Speed.Controls.Add(this.label_ScannerTravel_2);
            this.panel_Scan_Speed.Location = new System.Drawing.Point(4, 39);
            this.panel_Scan_Speed.Name = "panel_Scan_Speed";
            this.panel_Scan_Speed.Size = new System.Drawing.Size(309, 124);
            this.panel_Scan_Speed.TabIndex = 62;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(110, 29);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(136, 29);
            this.textBox1.TabIndex = 31;
            this.textBox1.TextChanged += new System.EventHandler(this.TextBox1_TextChanged);
            this.textBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_Start_Keyboard_SetSSpeed);
            this.textBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label20.Location = new System.Drawing.Point(236, 25);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(64, 26);
            this.label20.TabIndex = 32;
            this.label20.Text = "mm/s";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.Controls.Add(this.radioButton_SetSpeedSlow, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.radioButton_SetSpeedMedium, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.radioButton_SetSpeedFast, 0, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(7, 61);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(293, 58);
            this.tableLayoutPanel5.TabIndex = 1;
            // 
            // radioButton_SetSpeedSlow
            // 
            this.radioButton_SetSpeedSlow.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SetSpeedSlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SetSpeedSlow.FlatAppearance.BorderSize = 0;
            this.radioButton_SetSpeedSlow.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SetSpeedSlow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SetSpeedSlow.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_SetSpeedSlow.Location = new System.Drawing.Point(197, 3);
            this.radioButton_SetSpeedSlow.Name = "radioButton_SetSpeedSlow";
            this.radioButton_SetSpeedSlow.Size = new System.Drawing.Size(93, 52);
            this.radioButton_SetSpeedSlow.TabIndex = 9;
            this.radioButton_SetSpeedSlow.Text = "Slow";
            this.radioButton_SetSpeedSlow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SetSpeedSlow.UseVisualStyleBackColor = true;
            this.radioButton_SetSpeedSlow.CheckedChanged += new System.EventHandler(this.radioButton_SetSpeedSlow_CheckedChanged);
            this.radioButton_SetSpeedSlow.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_SetSpeedMedium
            // 
            this.radioButton_SetSpeedMedium.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SetSpeedMedium.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SetSpeedMedium.FlatAppearance.BorderSize = 0;
            this.radioButton_SetSpeedMedium.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SetSpeedMedium.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SetSpeedMedium.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_SetSpeedMedium.Location = new System.Drawing.Point(100, 3);
            this.radioButton_SetSpeedMedium.Name = "radioButton_SetSpeedMedium";
            this.radioButton_SetSpeedMedium.Size = new System.Drawing.Size(91, 52);
            this.radioButton_SetSpeedMedium.TabIndex = 8;
            this.radioButton_SetSpeedMedium.Text = "Medium";
            this.radioButton_SetSpeedMedium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SetSpeedMedium.UseVisualStyleBackColor = true;
            this.radioButton_SetSpeedMedium.CheckedChanged += new System.EventHandler(this.radioButton_SetSpeedMedium_CheckedChanged);
            this.radioButton_SetSpeedMedium.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_SetSpeedFast
            // 
            this.radioButton_SetSpeedFast.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SetSpeedFast.Checked = true;
            this.radioButton_SetSpeedFast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SetSpeedFast.FlatAppearance.BorderSize = 0;
            this.radioButton_SetSpeedFast.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SetSpeedFast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SetSpeedFast.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_SetSpeedFast.Location = new System.Drawing.Point(3, 3);
            this.radioButton_SetSpeedFast.Name = "radioButton_SetSpeedFast";
            this.radioButton_SetSpeedFast.Size = new System.Drawing.Size(91, 52);
            this.radioButton_SetSpeedFast.TabIndex = 7;
            this.radioButton_SetSpeedFast.TabStop = true;
            this.radioButton_SetSpeedFast.Text = "Fast";
            this.radioButton_SetSpeedFast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SetSpeedFast.UseVisualStyleBackColor = true;
            this.radioButton_SetSpeedFast.CheckedChanged += new System.EventHandler(this.radioButton_SetSpeedFast_CheckedChanged);
            this.radioButton_SetSpeedFast.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // label_ScannerTravel_2
            // 
            this.label_ScannerTravel_2.AutoSize = true;
            this.label_ScannerTravel_2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ScannerTravel_2.ForeColor = System.Drawing.Color.Green;
            this.label_ScannerTravel_2.Location = new System.Drawing.Point(0, 0);
            this.label_ScannerTravel_2.Name = "label_ScannerTravel_2";
            this.label_ScannerTravel_2.Size = new System.Drawing.Size(116, 19);
            this.label_ScannerTravel_2.TabIndex = 0;
            this.label_ScannerTravel_2.Text = "Tractor Speed";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.label_ScanTime, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel12, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.button3D_StartScan, 0, 2);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 228);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(306, 275);
            this.tableLayoutPanel3.TabIndex = 60;
            this.tableLayoutPanel3.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel3_Paint);
            // 
            // label_ScanTime
            // 
            this.label_ScanTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ScanTime.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ScanTime.Location = new System.Drawing.Point(3, 153);
            this.label_ScanTime.Name = "label_ScanTime";
            this.label_ScanTime.Size = new System.Drawing.Size(300, 50);
            this.label_ScanTime.TabIndex = 66;
            this.label_ScanTime.Text = "label_ScanTime";
            this.label_ScanTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.button3D_ReturnToHome, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.button3D_ResetToZero, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(306, 72);
            this.tableLayoutPanel1.TabIndex = 78;
            // 
            // button3D_ReturnToHome
            // 
            this.button3D_ReturnToHome.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button3D_ReturnToHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_ReturnToHome.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_ReturnToHome.ForeColor = System.Drawing.Color.White;
            this.button3D_ReturnToHome.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_ReturnToHome.Location = new System.Drawing.Point(157, 4);
            this.button3D_ReturnToHome.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_ReturnToHome.Name = "button3D_ReturnToHome";
            this.button3D_ReturnToHome.Size = new System.Drawing.Size(145, 64);
            this.button3D_ReturnToHome.TabIndex = 75;
            this.button3D_ReturnToHome.Text_Button = "Reset RMS Tractors To Home (Y-Axis)";
            this.button3D_ReturnToHome.Click += new System.EventHandler(this.button3D_ReturnToHome_Click);
            // 
            // button3D_ResetToZero
            // 
            this.button3D_ResetToZero.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button3D_ResetToZero.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_ResetToZero.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_ResetToZero.ForeColor = System.Drawing.Color.White;
            this.button3D_ResetToZero.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_ResetToZero.Location = new System.Drawing.Point(4, 4);
            this.button3D_ResetToZero.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_ResetToZero.Name = "button3D_ResetToZero";
            this.button3D_ResetToZero.Size = new System.Drawing.Size(145, 64);
            this.button3D_ResetToZero.TabIndex = 74;
            this.button3D_ResetToZero.Text_Button = "Reset Scan Head To Zero                 (X-Axis)";
            this.button3D_ResetToZero.Click += new System.EventHandler(this.button_ResetToZero_Click);
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Controls.Add(this.button3D_RepeatLastScan, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.button3D_PauseScan, 0, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(0, 203);
            this.tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 1;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(306, 72);
            this.tableLayoutPanel12.TabIndex = 79;
            // 
            // button3D_RepeatLastScan
            // 
            this.button3D_RepeatLastScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_RepeatLastScan.Enabled = false;
            this.button3D_RepeatLastScan.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_RepeatLastScan.ForeColor = System.Drawing.Color.White;
            this.button3D_RepeatLastScan.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_RepeatLastScan.Location = new System.Drawing.Point(157, 4);
            this.button3D_RepeatLastScan.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_RepeatLastScan.Name = "button3D_RepeatLastScan";
            this.button3D_RepeatLastScan.Size = new System.Drawing.Size(145, 64);
            this.button3D_RepeatLastScan.TabIndex = 78;
            this.button3D_RepeatLastScan.Text_Button = "Repeat last scan";
            this.button3D_RepeatLastScan.Click += new System.EventHandler(this.Button3D_RepeatLastScan_Click);
            // 
            // button3D_PauseScan
            // 
            this.button3D_PauseScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_PauseScan.Enabled = false;
            this.button3D_PauseScan.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_PauseScan.ForeColor = System.Drawing.Color.White;
            this.button3D_PauseScan.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_PauseScan.Location = new System.Drawing.Point(4, 4);
            this.button3D_PauseScan.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_PauseScan.Name = "button3D_PauseScan";
            this.button3D_PauseScan.Size = new System.Drawing.Size(145, 64);
            this.button3D_PauseScan.TabIndex = 77;
            this.button3D_PauseScan.Text_Button = "Pause Scan At End Of Movement";
            this.button3D_PauseScan.Click += new System.EventHandler(this.button_PauseScan_Click);
            // 
            // button3D_StartScan
            // 
            this.button3D_StartScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_StartScan.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_StartScan.ForeColor = System.Drawing.Color.White;
            this.button3D_StartScan.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_StartScan.Location = new System.Drawing.Point(4, 85);
            this.button3D_StartScan.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_StartScan.Name = "button3D_StartScan";
            this.button3D_StartScan.Size = new System.Drawing.Size(298, 64);
            this.button3D_StartScan.TabIndex = 76;
            this.button3D_StartScan.Text_Button = "Start Scan";
            this.button3D_StartScan.Load += new System.EventHandler(this.button3D_StartScan_Load);
            this.button3D_StartScan.Click += new System.EventHandler(this.button_StartScan_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.flowLayoutPanel_ScanOrientation);
            this.panel5.Controls.Add(this.panel_Scan_Pattern);
            this.panel5.Controls.Add(this.label25);
            this.panel5.Location = new System.Drawing.Point(8, 6);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(315, 553);
            this.panel5.TabIndex = 63;
            this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
            // 
            // flowLayoutPanel_ScanOrientation
            // 
            this.flowLayoutPanel_ScanOrientation.Controls.Add(this.pictureBox_ScanPattern);
            this.flowLayoutPanel_ScanOrientation.Controls.Add(this.label37);
            this.flowLayoutPanel_ScanOrientation.Controls.Add(this.tableLayoutPanel17);
            this.flowLayoutPanel_ScanOrientation.Controls.Add(this.label42);
            this.flowLayoutPanel_ScanOrientation.Controls.Add(this.tableLayoutPanel18);
            this.flowLayoutPanel_ScanOrientation.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_ScanOrientation.Location = new System.Drawing.Point(4, 32);
            this.flowLayoutPanel_ScanOrientation.Name = "flowLayoutPanel_ScanOrientation";
            this.flowLayoutPanel_ScanOrientation.Size = new System.Drawing.Size(308, 518);
            this.flowLayoutPanel_ScanOrientation.TabIndex = 3;
            this.flowLayoutPanel_ScanOrientation.WrapContents = false;
            // 
            // pictureBox_ScanPattern
            // 
            this.pictureBox_ScanPattern.BackColor = System.Drawing.Color.White;
            this.pictureBox_ScanPattern.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_ScanPattern.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_ScanPattern.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_ScanPattern.Name = "pictureBox_ScanPattern";
            this.pictureBox_ScanPattern.Size = new System.Drawing.Size(300, 215);
            this.pictureBox_ScanPattern.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_ScanPattern.TabIndex = 54;
            this.pictureBox_ScanPattern.TabStop = false;
            this.pictureBox_ScanPattern.Click += new System.EventHandler(this.PictureBox_ScanPattern_Click);
            this.pictureBox_ScanPattern.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_ScanPattern_Paint);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(3, 221);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(107, 19);
            this.label37.TabIndex = 58;
            this.label37.Text = "Scan Pattern";
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.ColumnCount = 2;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.Controls.Add(this.radioButton_CombLeftToRight, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.radioButton_CombRightToLeft, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.radioButton_ScanPatternVertical, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.radioButton_ScanPatternHorizontal, 0, 0);
            this.tableLayoutPanel17.Location = new System.Drawing.Point(3, 243);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 2;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.Size = new System.Drawing.Size(300, 160);
            this.tableLayoutPanel17.TabIndex = 1;
            // 
            // radioButton_CombLeftToRight
            // 
            this.radioButton_CombLeftToRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_CombLeftToRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_CombLeftToRight.BackgroundImage")));
            this.radioButton_CombLeftToRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.radioButton_CombLeftToRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_CombLeftToRight.FlatAppearance.BorderSize = 0;
            this.radioButton_CombLeftToRight.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_CombLeftToRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_CombLeftToRight.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_CombLeftToRight.Location = new System.Drawing.Point(3, 83);
            this.radioButton_CombLeftToRight.Name = "radioButton_CombLeftToRight";
            this.radioButton_CombLeftToRight.Size = new System.Drawing.Size(144, 74);
            this.radioButton_CombLeftToRight.TabIndex = 10;
            this.radioButton_CombLeftToRight.Text = "Horizontal Raster";
            this.radioButton_CombLeftToRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_CombLeftToRight.UseVisualStyleBackColor = true;
            this.radioButton_CombLeftToRight.CheckedChanged += new System.EventHandler(this.radioButton_CombLeftToRight_CheckedChanged_1);
            this.radioButton_CombLeftToRight.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint_Image);
            // 
            // radioButton_CombRightToLeft
            // 
            this.radioButton_CombRightToLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_CombRightToLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_CombRightToLeft.BackgroundImage")));
            this.radioButton_CombRightToLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.radioButton_CombRightToLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_CombRightToLeft.FlatAppearance.BorderSize = 0;
            this.radioButton_CombRightToLeft.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_CombRightToLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_CombRightToLeft.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_CombRightToLeft.Location = new System.Drawing.Point(153, 83);
            this.radioButton_CombRightToLeft.Name = "radioButton_CombRightToLeft";
            this.radioButton_CombRightToLeft.Size = new System.Drawing.Size(144, 74);
            this.radioButton_CombRightToLeft.TabIndex = 9;
            this.radioButton_CombRightToLeft.Text = "Horizontal Raster";
            this.radioButton_CombRightToLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_CombRightToLeft.UseVisualStyleBackColor = true;
            this.radioButton_CombRightToLeft.CheckedChanged += new System.EventHandler(this.radioButton_CombRightToLeft_CheckedChanged);
            this.radioButton_CombRightToLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint_Image);
            // 
            // radioButton_ScanPatternVertical
            // 
            this.radioButton_ScanPatternVertical.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_ScanPatternVertical.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_ScanPatternVertical.BackgroundImage")));
            this.radioButton_ScanPatternVertical.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.radioButton_ScanPatternVertical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_ScanPatternVertical.FlatAppearance.BorderSize = 0;
            this.radioButton_ScanPatternVertical.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_ScanPatternVertical.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_ScanPatternVertical.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_ScanPatternVertical.Location = new System.Drawing.Point(153, 3);
            this.radioButton_ScanPatternVertical.Name = "radioButton_ScanPatternVertical";
            this.radioButton_ScanPatternVertical.Size = new System.Drawing.Size(144, 74);
            this.radioButton_ScanPatternVertical.TabIndex = 8;
            this.radioButton_ScanPatternVertical.Text = "Vertical Raster";
            this.radioButton_ScanPatternVertical.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_ScanPatternVertical.UseVisualStyleBackColor = true;
            this.radioButton_ScanPatternVertical.CheckedChanged += new System.EventHandler(this.RadioButton2_CheckedChanged);
            this.radioButton_ScanPatternVertical.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint_Image);
            // 
            // radioButton_ScanPatternHorizontal
            // 
            this.radioButton_ScanPatternHorizontal.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_ScanPatternHorizontal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_ScanPatternHorizontal.BackgroundImage")));
            this.radioButton_ScanPatternHorizontal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.radioButton_ScanPatternHorizontal.Checked = true;
            this.radioButton_ScanPatternHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_ScanPatternHorizontal.FlatAppearance.BorderSize = 0;
            this.radioButton_ScanPatternHorizontal.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_ScanPatternHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_ScanPatternHorizontal.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_ScanPatternHorizontal.Location = new System.Drawing.Point(3, 3);
            this.radioButton_ScanPatternHorizontal.Name = "radioButton_ScanPatternHorizontal";
            this.radioButton_ScanPatternHorizontal.Size = new System.Drawing.Size(144, 74);
            this.radioButton_ScanPatternHorizontal.TabIndex = 7;
            this.radioButton_ScanPatternHorizontal.TabStop = true;
            this.radioButton_ScanPatternHorizontal.Text = "Horizontal Raster";
            this.radioButton_ScanPatternHorizontal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_ScanPatternHorizontal.UseVisualStyleBackColor = true;
            this.radioButton_ScanPatternHorizontal.CheckedChanged += new System.EventHandler(this.RadioButton1_CheckedChanged);
            this.radioButton_ScanPatternHorizontal.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint_Image);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(3, 406);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(121, 19);
            this.label42.TabIndex = 59;
            this.label42.Text = "Scan Direction";
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.ColumnCount = 2;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.Controls.Add(this.radioButton_ScanDirectionBackwards, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.radioButton_ScanDirectionForwards, 0, 0);
            this.tableLayoutPanel18.Location = new System.Drawing.Point(3, 428);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 1;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.Size = new System.Drawing.Size(300, 80);
            this.tableLayoutPanel18.TabIndex = 2;
            // 
            // radioButton_ScanDirectionBackwards
            // 
            this.radioButton_ScanDirectionBackwards.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_ScanDirectionBackwards.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_ScanDirectionBackwards.BackgroundImage")));
            this.radioButton_ScanDirectionBackwards.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.radioButton_ScanDirectionBackwards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_ScanDirectionBackwards.FlatAppearance.BorderSize = 0;
            this.radioButton_ScanDirectionBackwards.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_ScanDirectionBackwards.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_ScanDirectionBackwards.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_ScanDirectionBackwards.Location = new System.Drawing.Point(153, 3);
            this.radioButton_ScanDirectionBackwards.Name = "radioButton_ScanDirectionBackwards";
            this.radioButton_ScanDirectionBackwards.Size = new System.Drawing.Size(144, 74);
            this.radioButton_ScanDirectionBackwards.TabIndex = 9;
            this.radioButton_ScanDirectionBackwards.Text = "Backwards";
            this.radioButton_ScanDirectionBackwards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_ScanDirectionBackwards.UseVisualStyleBackColor = true;
            this.radioButton_ScanDirectionBackwards.CheckedChanged += new System.EventHandler(this.RadioButton4_CheckedChanged);
            this.radioButton_ScanDirectionBackwards.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint_Image);
            // 
            // radioButton_ScanDirectionForwards
            // 
            this.radioButton_ScanDirectionForwards.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_ScanDirectionForwards.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_ScanDirectionForwards.BackgroundImage")));
            this.radioButton_ScanDirectionForwards.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.radioButton_ScanDirectionForwards.Checked = true;
            this.radioButton_ScanDirectionForwards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_ScanDirectionForwards.FlatAppearance.BorderSize = 0;
            this.radioButton_ScanDirectionForwards.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_ScanDirectionForwards.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_ScanDirectionForwards.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_ScanDirectionForwards.Location = new System.Drawing.Point(3, 3);
            this.radioButton_ScanDirectionForwards.Name = "radioButton_ScanDirectionForwards";
            this.radioButton_ScanDirectionForwards.Size = new System.Drawing.Size(144, 74);
            this.radioButton_ScanDirectionForwards.TabIndex = 8;
            this.radioButton_ScanDirectionForwards.TabStop = true;
            this.radioButton_ScanDirectionForwards.Text = "Frowards";
            this.radioButton_ScanDirectionForwards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_ScanDirectionForwards.UseVisualStyleBackColor = true;
            this.radioButton_ScanDirectionForwards.CheckedChanged += new System.EventHandler(this.RadioButton3_CheckedChanged);
            this.radioButton_ScanDirectionForwards.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint_Image);
            // 
            // panel_Scan_Pattern
            // 
            this.panel_Scan_Pattern.Location = new System.Drawing.Point(0, 39);
            this.panel_Scan_Pattern.Name = "panel_Scan_Pattern";
            this.panel_Scan_Pattern.Size = new System.Drawing.Size(315, 511);
            this.panel_Scan_Pattern.TabIndex = 64;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(43, 3);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(219, 27);
            this.label25.TabIndex = 63;
            this.label25.Text = "1. Scan Orientation";
            // 
            // pictureBox_RMS
            // 
            this.pictureBox_RMS.Location = new System.Drawing.Point(170, 472);
            this.pictureBox_RMS.Name = "pictureBox_RMS";
            this.pictureBox_RMS.Size = new System.Drawing.Size(101, 78);
            this.pictureBox_RMS.TabIndex = 2;
            this.pictureBox_RMS.TabStop = false;
            // 
            // tabPage_Joystick
            // 
            this.tabPage_Joystick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage_Joystick.CausesValidation = false;
            this.tabPage_Joystick.Controls.Add(this.panel_JoystickManual);
            this.tabPage_Joystick.Controls.Add(this.panel_ManualControls);
            this.tabPage_Joystick.Location = new System.Drawing.Point(4, 46);
            this.tabPage_Joystick.Name = "tabPage_Joystick";
            this.tabPage_Joystick.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Joystick.Size = new System.Drawing.Size(988, 596);
            this.tabPage_Joystick.TabIndex = 1;
            this.tabPage_Joystick.Text = "Positioning";
            this.tabPage_Joystick.UseVisualStyleBackColor = true;
            this.tabPage_Joystick.Click += new System.EventHandler(this.tabPage_Joystick_Click);
            // 
            // panel_JoystickManual
            // 
            this.panel_JoystickManual.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel_JoystickManual.CausesValidation = false;
            this.panel_JoystickManual.Controls.Add(this.tableLayoutPanel11);
            this.panel_JoystickManual.Controls.Add(this.label28);
            this.panel_JoystickManual.Controls.Add(this.joystickPanel1);
            this.panel_JoystickManual.Controls.Add(this.panel1);
            this.panel_JoystickManual.Controls.Add(this.label_JoystickPosition);
            this.panel_JoystickManual.Location = new System.Drawing.Point(8, 6);
            this.panel_JoystickManual.Name = "panel_JoystickManual";
            this.panel_JoystickManual.Size = new System.Drawing.Size(500, 553);
            this.panel_JoystickManual.TabIndex = 7;
            this.panel_JoystickManual.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint_Grey);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.Controls.Add(this.button3D_SwitchJoystickMode, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.button3D_JoyCal, 1, 0);
            this.tableLayoutPanel11.Location = new System.Drawing.Point(12, 440);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(480, 50);
            this.tableLayoutPanel11.TabIndex = 78;
            // 
            // button3D_SwitchJoystickMode
            // 
            this.button3D_SwitchJoystickMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button3D_SwitchJoystickMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_SwitchJoystickMode.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_SwitchJoystickMode.ForeColor = System.Drawing.Color.White;
            this.button3D_SwitchJoystickMode.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_SwitchJoystickMode.Location = new System.Drawing.Point(4, 4);
            this.button3D_SwitchJoystickMode.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_SwitchJoystickMode.Name = "button3D_SwitchJoystickMode";
            this.button3D_SwitchJoystickMode.Size = new System.Drawing.Size(232, 42);
            this.button3D_SwitchJoystickMode.TabIndex = 77;
            this.button3D_SwitchJoystickMode.Text_Button = "Switch Joystick Mode";
            this.button3D_SwitchJoystickMode.Click += new System.EventHandler(this.Button3D_SwitchJoystickMode_Click);
            // 
            // button3D_JoyCal
            // 
            this.button3D_JoyCal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_JoyCal.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_JoyCal.ForeColor = System.Drawing.Color.White;
            this.button3D_JoyCal.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_JoyCal.Location = new System.Drawing.Point(244, 4);
            this.button3D_JoyCal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_JoyCal.Name = "button3D_JoyCal";
            this.button3D_JoyCal.Size = new System.Drawing.Size(232, 42);
            this.button3D_JoyCal.TabIndex = 74;
            this.button3D_JoyCal.Text_Button = "Joystick Calibration";
            this.button3D_JoyCal.Click += new System.EventHandler(this.button1_Click);
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(12, 9);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(480, 27);
            this.label28.TabIndex = 61;
            this.label28.Text = "Touch Panel Joystick";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // joystickPanel1
            // 
            this.joystickPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.joystickPanel1.AutoSize = true;
            this.joystickPanel1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.joystickPanel1.BackColor = System.Drawing.Color.White;
            this.joystickPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.joystickPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.joystickPanel1.CanUseDualJoystick = false;
            this.joystickPanel1.CausesValidation = false;
            this.joystickPanel1.DeadZoneSizeCentre = 6;
            this.joystickPanel1.DrawDeadZones = true;
            this.joystickPanel1.HorizontalDeadZoneSize = 6;
            this.joystickPanel1.JoystickMode = RMS.joystickPanel.JoystickModeType.SingleAxis;
            this.joystickPanel1.Location = new System.Drawing.Point(15, 39);
            this.joystickPanel1.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.joystickPanel1.Name = "joystickPanel1";
            this.joystickPanel1.Size = new System.Drawing.Size(473, 366);
            this.joystickPanel1.SizeMousePointer = 10;
            this.joystickPanel1.TabIndex = 0;
            this.joystickPanel1.ZoneColours = System.Drawing.Color.Gray;
            this.joystickPanel1.JoystickMovedEvent += new RMS.joystickPanel.MoveEventHandler(this.joystickPanel1_JoystickMovedEvent);
            this.joystickPanel1.Load += new System.EventHandler(this.joystickPanel1_Load);
            this.joystickPanel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.joystickPanel1_MouseClick);
            this.joystickPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.joystickPanel1_MouseDown);
            this.joystickPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.joystickPanel1_MouseMove);
            this.joystickPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.joystickPanel1_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.CausesValidation = false;
            this.panel1.Controls.Add(this.tableLayoutPanel4);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Location = new System.Drawing.Point(12, 490);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 60);
            this.panel1.TabIndex = 2;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.radioButton_JoyEnable, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.radioButton_JoyDisable, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(140, 5);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(336, 52);
            this.tableLayoutPanel4.TabIndex = 4;
            // 
            // radioButton_JoyEnable
            // 
            this.radioButton_JoyEnable.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_JoyEnable.Checked = true;
            this.radioButton_JoyEnable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_JoyEnable.FlatAppearance.BorderSize = 0;
            this.radioButton_JoyEnable.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_JoyEnable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_JoyEnable.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_JoyEnable.Location = new System.Drawing.Point(3, 3);
            this.radioButton_JoyEnable.Name = "radioButton_JoyEnable";
            this.radioButton_JoyEnable.Size = new System.Drawing.Size(162, 46);
            this.radioButton_JoyEnable.TabIndex = 1;
            this.radioButton_JoyEnable.TabStop = true;
            this.radioButton_JoyEnable.Text = "Enable";
            this.radioButton_JoyEnable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_JoyEnable.UseVisualStyleBackColor = true;
            this.radioButton_JoyEnable.CheckedChanged += new System.EventHandler(this.radioButton_JoyEnable_CheckedChanged);
            this.radioButton_JoyEnable.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_JoyDisable
            // 
            this.radioButton_JoyDisable.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_JoyDisable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_JoyDisable.FlatAppearance.BorderSize = 0;
            this.radioButton_JoyDisable.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_JoyDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_JoyDisable.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_JoyDisable.Location = new System.Drawing.Point(171, 3);
            this.radioButton_JoyDisable.Name = "radioButton_JoyDisable";
            this.radioButton_JoyDisable.Size = new System.Drawing.Size(162, 46);
            this.radioButton_JoyDisable.TabIndex = 2;
            this.radioButton_JoyDisable.Text = "Disable";
            this.radioButton_JoyDisable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_JoyDisable.UseVisualStyleBackColor = true;
            this.radioButton_JoyDisable.CheckedChanged += new System.EventHandler(this.radioButton_JoyDisable_CheckedChanged);
            this.radioButton_JoyDisable.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Arial", 12F);
            this.label19.Location = new System.Drawing.Point(4, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(115, 55);
            this.label19.TabIndex = 3;
            this.label19.Text = "External Joystick";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_JoystickPosition
            // 
            this.label_JoystickPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_JoystickPosition.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_JoystickPosition.Location = new System.Drawing.Point(11, 412);
            this.label_JoystickPosition.Name = "label_JoystickPosition";
            this.label_JoystickPosition.Size = new System.Drawing.Size(484, 25);
            this.label_JoystickPosition.TabIndex = 3;
            this.label_JoystickPosition.Text = "label_Joy_X_Y";
            this.label_JoystickPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_ManualControls
            // 
            this.panel_ManualControls.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel_ManualControls.CausesValidation = false;
            this.panel_ManualControls.Controls.Add(this.flowLayoutPanel1);
            this.panel_ManualControls.Location = new System.Drawing.Point(526, 6);
            this.panel_ManualControls.Name = "panel_ManualControls";
            this.panel_ManualControls.Size = new System.Drawing.Size(456, 553);
            this.panel_ManualControls.TabIndex = 6;
            this.panel_ManualControls.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint_Grey);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.panel12);
            this.flowLayoutPanel1.Controls.Add(this.panel_Manual_Speed);
            this.flowLayoutPanel1.Controls.Add(this.panel13);
            this.flowLayoutPanel1.Controls.Add(this.panel_JogTractors);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 9);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(450, 538);
            this.flowLayoutPanel1.TabIndex = 64;
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel2.CausesValidation = false;
            this.panel2.Controls.Add(this.label14);
            this.panel2.Location = new System.Drawing.Point(3, 6);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(447, 21);
            this.panel2.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoEllipsis = true;
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label14.Location = new System.Drawing.Point(-3, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(89, 19);
            this.label14.TabIndex = 68;
            this.label14.Text = "RMS Drive";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.textBox_Drive_Distance);
            this.panel12.Controls.Add(this.label13);
            this.panel12.Controls.Add(this.label12);
            this.panel12.Controls.Add(this.label15);
            this.panel12.Controls.Add(this.tableLayoutPanel2);
            this.panel12.Location = new System.Drawing.Point(0, 30);
            this.panel12.Margin = new System.Windows.Forms.Padding(0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(447, 100);
            this.panel12.TabIndex = 75;
            // 
            // textBox_Drive_Distance
            // 
            this.textBox_Drive_Distance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Drive_Distance.Font = new System.Drawing.Font("Arial", 14.25F);
            this.textBox_Drive_Distance.Location = new System.Drawing.Point(124, 6);
            this.textBox_Drive_Distance.Name = "textBox_Drive_Distance";
            this.textBox_Drive_Distance.Size = new System.Drawing.Size(225, 29);
            this.textBox_Drive_Distance.TabIndex = 67;
            this.textBox_Drive_Distance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Numberic_Check_KeyPress);
            this.textBox_Drive_Distance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_Start_Keyboard_Drive_Distance);
            this.textBox_Drive_Distance.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // label13
            // 
            this.label13.AutoEllipsis = true;
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label13.Location = new System.Drawing.Point(10, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 18);
            this.label13.TabIndex = 65;
            this.label13.Text = "Distance";
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(355, 8);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 27);
            this.label12.TabIndex = 66;
            this.label12.Text = "mm";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoEllipsis = true;
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label15.Location = new System.Drawing.Point(10, 59);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 18);
            this.label15.TabIndex = 69;
            this.label15.Text = "Direction";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.radioButton_Drive_Backwards, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.radioButton_Drive_Forwards, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(123, 42);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(303, 52);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // radioButton_Drive_Backwards
            // 
            this.radioButton_Drive_Backwards.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_Drive_Backwards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_Drive_Backwards.FlatAppearance.BorderSize = 0;
            this.radioButton_Drive_Backwards.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_Drive_Backwards.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_Drive_Backwards.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_Drive_Backwards.Location = new System.Drawing.Point(154, 3);
            this.radioButton_Drive_Backwards.Name = "radioButton_Drive_Backwards";
            this.radioButton_Drive_Backwards.Size = new System.Drawing.Size(146, 46);
            this.radioButton_Drive_Backwards.TabIndex = 3;
            this.radioButton_Drive_Backwards.Text = "Backwards";
            this.radioButton_Drive_Backwards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_Drive_Backwards.UseVisualStyleBackColor = true;
            this.radioButton_Drive_Backwards.CheckedChanged += new System.EventHandler(this.radioButton_Drive_Backwards_CheckedChanged);
            this.radioButton_Drive_Backwards.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_Drive_Forwards
            // 
            this.radioButton_Drive_Forwards.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_Drive_Forwards.Checked = true;
            this.radioButton_Drive_Forwards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_Drive_Forwards.FlatAppearance.BorderSize = 0;
            this.radioButton_Drive_Forwards.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_Drive_Forwards.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_Drive_Forwards.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_Drive_Forwards.Location = new System.Drawing.Point(3, 3);
            this.radioButton_Drive_Forwards.Name = "radioButton_Drive_Forwards";
            this.radioButton_Drive_Forwards.Size = new System.Drawing.Size(145, 46);
            this.radioButton_Drive_Forwards.TabIndex = 2;
            this.radioButton_Drive_Forwards.TabStop = true;
            this.radioButton_Drive_Forwards.Text = "Forwards";
            this.radioButton_Drive_Forwards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_Drive_Forwards.UseVisualStyleBackColor = true;
            this.radioButton_Drive_Forwards.CheckedChanged += new System.EventHandler(this.radioButton_Drive_Forwards_CheckedChanged);
            this.radioButton_Drive_Forwards.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // panel_Manual_Speed
            // 
            this.panel_Manual_Speed.Controls.Add(this.textBox_Set_Speed_Manual);
            this.panel_Manual_Speed.Controls.Add(this.label30);
            this.panel_Manual_Speed.Controls.Add(this.label1);
            this.panel_Manual_Speed.Controls.Add(this.tableLayoutPanel13);
            this.panel_Manual_Speed.Location = new System.Drawing.Point(0, 130);
            this.panel_Manual_Speed.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Manual_Speed.Name = "panel_Manual_Speed";
            this.panel_Manual_Speed.Size = new System.Drawing.Size(447, 79);
            this.panel_Manual_Speed.TabIndex = 76;
            // 
            // textBox_Set_Speed_Manual
            // 
            this.textBox_Set_Speed_Manual.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Set_Speed_Manual.Location = new System.Drawing.Point(127, 8);
            this.textBox_Set_Speed_Manual.Name = "textBox_Set_Speed_Manual";
            this.textBox_Set_Speed_Manual.Size = new System.Drawing.Size(240, 29);
            this.textBox_Set_Speed_Manual.TabIndex = 67;
            this.textBox_Set_Speed_Manual.TextChanged += new System.EventHandler(this.TextBox_Set_Speed_Manual_TextChanged);
            this.textBox_Set_Speed_Manual.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_Start_Keyboard_SetSSpeed);
            this.textBox_Set_Speed_Manual.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label30.Location = new System.Drawing.Point(359, 8);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(64, 26);
            this.label30.TabIndex = 68;
            this.label30.Text = "mm/s";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
    }
}
