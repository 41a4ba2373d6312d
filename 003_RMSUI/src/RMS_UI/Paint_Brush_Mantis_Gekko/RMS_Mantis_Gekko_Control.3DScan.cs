/*
 * Lays out the drive, joystick and Options-tab controls and wires their event handlers.
 */
namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control : System.Windows.Forms.UserControl
    {
        private void InitializeComponentPart4()
        {
            panel11.Size = new System.Drawing.Size(987, 515);
            panel11.TabIndex = 78;
            //
            // panel2_SC2_ManualDrive
            //
            this.panel2_SC2_ManualDrive.Controls.Add(this.flowLayoutPanel5);
            this.panel2_SC2_ManualDrive.Location = new System.Drawing.Point(512, 7);
            this.panel2_SC2_ManualDrive.Name = "panel2_SC2_ManualDrive";
            this.panel2_SC2_ManualDrive.Size = new System.Drawing.Size(464, 506);
            this.panel2_SC2_ManualDrive.TabIndex = 82;
            this.panel2_SC2_ManualDrive.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint_Grey);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.panel22);
            this.flowLayoutPanel5.Controls.Add(this.panel15);
            this.flowLayoutPanel5.Controls.Add(this.panel19);
            this.flowLayoutPanel5.Controls.Add(this.panel18);
            this.flowLayoutPanel5.Controls.Add(this.panel23);

            this.flowLayoutPanel5.Location = new System.Drawing.Point(5, 8);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(456, 493);
            this.flowLayoutPanel5.TabIndex = 0;
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.tableLayoutPanel28);
            this.panel22.Controls.Add(this.label36);
            this.panel22.Location = new System.Drawing.Point(3, 3);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(473, 115);
            this.panel22.TabIndex = 81;
            // 
            // tableLayoutPanel28
            // 
            this.tableLayoutPanel28.ColumnCount = 1;
            this.tableLayoutPanel28.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel28.Controls.Add(this.radioButton_SC2_ProbeDown, 0, 1);
            this.tableLayoutPanel28.Controls.Add(this.radioButton_SC2_ProbeUp, 0, 0);
            this.tableLayoutPanel28.Location = new System.Drawing.Point(288, 0);
            this.tableLayoutPanel28.Name = "tableLayoutPanel28";
            this.tableLayoutPanel28.RowCount = 2;
            this.tableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel28.Size = new System.Drawing.Size(158, 115);
            this.tableLayoutPanel28.TabIndex = 75;
            // 
            // radioButton_SC2_ProbeDown
            // 
            this.radioButton_SC2_ProbeDown.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SC2_ProbeDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SC2_ProbeDown.FlatAppearance.BorderSize = 0;
            this.radioButton_SC2_ProbeDown.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SC2_ProbeDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SC2_ProbeDown.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_SC2_ProbeDown.Location = new System.Drawing.Point(3, 60);
            this.radioButton_SC2_ProbeDown.Name = "radioButton_SC2_ProbeDown";
            this.radioButton_SC2_ProbeDown.Size = new System.Drawing.Size(152, 52);
            this.radioButton_SC2_ProbeDown.TabIndex = 9;
            this.radioButton_SC2_ProbeDown.Text = "Probe Down";
            this.radioButton_SC2_ProbeDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SC2_ProbeDown.UseVisualStyleBackColor = true;
            this.radioButton_SC2_ProbeDown.CheckedChanged += new System.EventHandler(this.radioButton_SC2_ProbeDown_CheckedChanged);
            this.radioButton_SC2_ProbeDown.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_SC2_ProbeUp
            // 
            this.radioButton_SC2_ProbeUp.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SC2_ProbeUp.Checked = true;
            this.radioButton_SC2_ProbeUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SC2_ProbeUp.FlatAppearance.BorderSize = 0;
            this.radioButton_SC2_ProbeUp.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SC2_ProbeUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SC2_ProbeUp.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_SC2_ProbeUp.Location = new System.Drawing.Point(3, 3);
            this.radioButton_SC2_ProbeUp.Name = "radioButton_SC2_ProbeUp";
            this.radioButton_SC2_ProbeUp.Size = new System.Drawing.Size(152, 51);
            this.radioButton_SC2_ProbeUp.TabIndex = 8;
            this.radioButton_SC2_ProbeUp.TabStop = true;
            this.radioButton_SC2_ProbeUp.Text = "Probe Up";
            this.radioButton_SC2_ProbeUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SC2_ProbeUp.UseVisualStyleBackColor = true;
            this.radioButton_SC2_ProbeUp.CheckedChanged += new System.EventHandler(this.radioButton_SC2_ProbeUp_CheckedChanged);
            this.radioButton_SC2_ProbeUp.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // label36
            // 
            this.label36.AutoEllipsis = true;
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label36.Location = new System.Drawing.Point(3, 8);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(223, 19);
            this.label36.TabIndex = 67;
            this.label36.Text = "Dry-Coupled Probe Position";
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.label69);
            this.panel15.Controls.Add(this.textBox_SC2_ScanDistance);
            this.panel15.Controls.Add(this.label2);
            this.panel15.Controls.Add(this.label44);

            this.panel15.Controls.Add(this.label45);
            this.panel15.Controls.Add(this.tableLayoutPanel22);

            this.panel15.Location = new System.Drawing.Point(0, 121);
            this.panel15.Margin = new System.Windows.Forms.Padding(0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(473, 124);
            this.panel15.TabIndex = 76;
            // 
            // label69
            // 
            this.label69.AutoEllipsis = true;
            this.label69.AutoSize = true;
            this.label69.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label69.ForeColor = System.Drawing.Color.Black;
            this.label69.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label69.Location = new System.Drawing.Point(0, 0);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(136, 19);
            this.label69.TabIndex = 70;
            this.label69.Text = "Automated Drive";
            // 
            // textBox_SC2_ScanDistance
            // 
            this.textBox_SC2_ScanDistance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_SC2_ScanDistance.Font = new System.Drawing.Font("Arial", 14.25F);
            this.textBox_SC2_ScanDistance.Location = new System.Drawing.Point(123, 30);
            this.textBox_SC2_ScanDistance.Name = "textBox_SC2_ScanDistance";
            this.textBox_SC2_ScanDistance.Size = new System.Drawing.Size(243, 29);
            this.textBox_SC2_ScanDistance.TabIndex = 67;
            this.textBox_SC2_ScanDistance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Numberic_Check_KeyPress);
            this.textBox_SC2_ScanDistance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_SC2_ScanDistance_MouseUp);
            this.textBox_SC2_ScanDistance.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_Hide_Keyboard);
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label2.Location = new System.Drawing.Point(10, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 18);
            this.label2.TabIndex = 65;
            this.label2.Text = "Distance";
            // 
            // label44
            // 
            this.label44.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label44.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(372, 30);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(71, 27);
            this.label44.TabIndex = 66;
            this.label44.Text = "mm";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label45
            // 
            this.label45.AutoEllipsis = true;
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label45.Location = new System.Drawing.Point(10, 83);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(71, 18);
            this.label45.TabIndex = 69;
            this.label45.Text = "Direction";
            // 
            // tableLayoutPanel22
            // 
            this.tableLayoutPanel22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel22.ColumnCount = 2;
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel22.Controls.Add(this.radioButton_SC2_Backwards, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.radioButton_SC2_Forwards, 0, 0);
            this.tableLayoutPanel22.Location = new System.Drawing.Point(123, 64);
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            this.tableLayoutPanel22.RowCount = 1;
            this.tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel22.Size = new System.Drawing.Size(329, 52);
            this.tableLayoutPanel22.TabIndex = 1;
            // 
            // radioButton_SC2_Backwards
            // 
            this.radioButton_SC2_Backwards.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SC2_Backwards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SC2_Backwards.FlatAppearance.BorderSize = 0;
            this.radioButton_SC2_Backwards.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SC2_Backwards.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SC2_Backwards.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_SC2_Backwards.Location = new System.Drawing.Point(167, 3);
            this.radioButton_SC2_Backwards.Name = "radioButton_SC2_Backwards";
            this.radioButton_SC2_Backwards.Size = new System.Drawing.Size(159, 46);
            this.radioButton_SC2_Backwards.TabIndex = 3;
            this.radioButton_SC2_Backwards.Text = "Backwards";
            this.radioButton_SC2_Backwards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SC2_Backwards.UseVisualStyleBackColor = true;
            this.radioButton_SC2_Backwards.CheckedChanged += new System.EventHandler(this.radioButton_SC2_Backwards_CheckedChanged);
            this.radioButton_SC2_Backwards.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_SC2_Forwards
            // 
            this.radioButton_SC2_Forwards.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SC2_Forwards.Checked = true;
            this.radioButton_SC2_Forwards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SC2_Forwards.FlatAppearance.BorderSize = 0;
            this.radioButton_SC2_Forwards.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SC2_Forwards.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SC2_Forwards.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_SC2_Forwards.Location = new System.Drawing.Point(3, 3);
            this.radioButton_SC2_Forwards.Name = "radioButton_SC2_Forwards";
            this.radioButton_SC2_Forwards.Size = new System.Drawing.Size(158, 46);
            this.radioButton_SC2_Forwards.TabIndex = 2;
            this.radioButton_SC2_Forwards.TabStop = true;
            this.radioButton_SC2_Forwards.Text = "Forwards";
            this.radioButton_SC2_Forwards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SC2_Forwards.UseVisualStyleBackColor = true;
            this.radioButton_SC2_Forwards.CheckedChanged += new System.EventHandler(this.radioButton_SC2_Forwards_CheckedChanged);
            this.radioButton_SC2_Forwards.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.textBox_SC2_Speed);
            this.panel19.Controls.Add(this.label63);
            this.panel19.Controls.Add(this.label65);
            this.panel19.Controls.Add(this.tableLayoutPanel24);
            this.panel19.Location = new System.Drawing.Point(0, 245);
            this.panel19.Margin = new System.Windows.Forms.Padding(0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(473, 79);
            this.panel19.TabIndex = 79;
            // 
            // textBox_SC2_Speed
            // 
            this.textBox_SC2_Speed.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_SC2_Speed.Location = new System.Drawing.Point(123, 8);
            this.textBox_SC2_Speed.Name = "textBox_SC2_Speed";
            this.textBox_SC2_Speed.Size = new System.Drawing.Size(244, 29);
            this.textBox_SC2_Speed.TabIndex = 67;
            // 
            // label63
            // 
            this.label63.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label63.Location = new System.Drawing.Point(379, 10);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(64, 26);
            this.label63.TabIndex = 68;
            this.label63.Text = "mm/s";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label65
            // 
            this.label65.AutoEllipsis = true;
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label65.ForeColor = System.Drawing.Color.Black;
            this.label65.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label65.Location = new System.Drawing.Point(11, 14);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(55, 18);
            this.label65.TabIndex = 66;
            this.label65.Text = "Speed";
            // 
            // tableLayoutPanel24
            // 
            this.tableLayoutPanel24.ColumnCount = 3;
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel24.Controls.Add(this.radioButton_SC2_Slow, 0, 0);
            this.tableLayoutPanel24.Controls.Add(this.radioButton_SC2_Medium, 0, 0);
            this.tableLayoutPanel24.Controls.Add(this.radioButton_SC2_Fast, 0, 0);
            this.tableLayoutPanel24.Location = new System.Drawing.Point(123, 43);
            this.tableLayoutPanel24.Name = "tableLayoutPanel24";
            this.tableLayoutPanel24.RowCount = 1;
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel24.Size = new System.Drawing.Size(329, 33);
            this.tableLayoutPanel24.TabIndex = 2;
            // 
            // radioButton_SC2_Slow
            // 
            this.radioButton_SC2_Slow.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SC2_Slow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SC2_Slow.FlatAppearance.BorderSize = 0;
            this.radioButton_SC2_Slow.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SC2_Slow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SC2_Slow.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_SC2_Slow.Location = new System.Drawing.Point(221, 3);
            this.radioButton_SC2_Slow.Name = "radioButton_SC2_Slow";
            this.radioButton_SC2_Slow.Size = new System.Drawing.Size(105, 27);
            this.radioButton_SC2_Slow.TabIndex = 9;
            this.radioButton_SC2_Slow.Text = "Slow";
            this.radioButton_SC2_Slow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SC2_Slow.UseVisualStyleBackColor = true;
            this.radioButton_SC2_Slow.CheckedChanged += new System.EventHandler(this.radioButton_SC2_Slow_CheckedChanged);
            this.radioButton_SC2_Slow.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_SC2_Medium
            // 
            this.radioButton_SC2_Medium.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SC2_Medium.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SC2_Medium.FlatAppearance.BorderSize = 0;
            this.radioButton_SC2_Medium.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SC2_Medium.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SC2_Medium.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_SC2_Medium.Location = new System.Drawing.Point(112, 3);
            this.radioButton_SC2_Medium.Name = "radioButton_SC2_Medium";
            this.radioButton_SC2_Medium.Size = new System.Drawing.Size(103, 27);
            this.radioButton_SC2_Medium.TabIndex = 8;
            this.radioButton_SC2_Medium.Text = "Medium";
            this.radioButton_SC2_Medium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SC2_Medium.UseVisualStyleBackColor = true;
            this.radioButton_SC2_Medium.CheckedChanged += new System.EventHandler(this.radioButton_SC2_Medium_CheckedChanged);
            this.radioButton_SC2_Medium.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_SC2_Fast
            // 
            this.radioButton_SC2_Fast.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_SC2_Fast.Checked = true;
            this.radioButton_SC2_Fast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_SC2_Fast.FlatAppearance.BorderSize = 0;
            this.radioButton_SC2_Fast.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_SC2_Fast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_SC2_Fast.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_SC2_Fast.Location = new System.Drawing.Point(3, 3);
            this.radioButton_SC2_Fast.Name = "radioButton_SC2_Fast";
            this.radioButton_SC2_Fast.Size = new System.Drawing.Size(103, 27);
            this.radioButton_SC2_Fast.TabIndex = 7;
            this.radioButton_SC2_Fast.TabStop = true;
            this.radioButton_SC2_Fast.Text = "Fast";
            this.radioButton_SC2_Fast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_SC2_Fast.UseVisualStyleBackColor = true;
            this.radioButton_SC2_Fast.CheckedChanged += new System.EventHandler(this.radioButton_SC2_Fast_CheckedChanged);
            this.radioButton_SC2_Fast.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.tableLayoutPanel23);

            this.panel18.Location = new System.Drawing.Point(0, 324);
            this.panel18.Margin = new System.Windows.Forms.Padding(0);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(473, 73);
            this.panel18.TabIndex = 78;
            // 
            // tableLayoutPanel23
            // 
            this.tableLayoutPanel23.ColumnCount = 2;
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel23.Controls.Add(this.button3D_SC2_Drive, 0, 0);
            this.tableLayoutPanel23.Controls.Add(this.button3D_SC2_Stop, 1, 0);
            this.tableLayoutPanel23.Location = new System.Drawing.Point(123, 3);
            this.tableLayoutPanel23.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            this.tableLayoutPanel23.RowCount = 1;
            this.tableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel23.Size = new System.Drawing.Size(329, 70);
            this.tableLayoutPanel23.TabIndex = 73;
            // 
            // button3D_SC2_Drive
            // 
            this.button3D_SC2_Drive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_SC2_Drive.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_SC2_Drive.ForeColor = System.Drawing.Color.White;
            this.button3D_SC2_Drive.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_SC2_Drive.Location = new System.Drawing.Point(4, 4);
            this.button3D_SC2_Drive.Margin = new System.Windows.Forms.Padding(4);
            this.button3D_SC2_Drive.Name = "button3D_SC2_Drive";
            this.button3D_SC2_Drive.Size = new System.Drawing.Size(156, 62);
            this.button3D_SC2_Drive.TabIndex = 71;
            this.button3D_SC2_Drive.Text_Button = "Move Scorpion2";
            this.button3D_SC2_Drive.Click += new System.EventHandler(this.button3D_SC2_Drive_Click_1);
            // 
            // button3D_SC2_Stop
            // 
            this.button3D_SC2_Stop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_SC2_Stop.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_SC2_Stop.ForeColor = System.Drawing.Color.White;
            this.button3D_SC2_Stop.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_SC2_Stop.Location = new System.Drawing.Point(168, 4);
            this.button3D_SC2_Stop.Margin = new System.Windows.Forms.Padding(4);
            this.button3D_SC2_Stop.Name = "button3D_SC2_Stop";
            this.button3D_SC2_Stop.Size = new System.Drawing.Size(157, 62);
            this.button3D_SC2_Stop.TabIndex = 72;
            this.button3D_SC2_Stop.Text_Button = "Stop";
            this.button3D_SC2_Stop.Click += new System.EventHandler(this.button3D_SC2_Stop_Click);
            // 
            //panel23
            //
            this.panel23.Location = new System.Drawing.Point(3, 400);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(188, 46);
            this.panel23.TabIndex = 82;
            // 
            // panel20
            // 
            this.panel20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel20.CausesValidation = false;
            this.panel20.Controls.Add(this.tableLayoutPanel25);
            this.panel20.Controls.Add(this.label_Joy_SC2_Title);
            this.panel20.Controls.Add(this.joystickPanel_SC2);

            this.panel20.Controls.Add(this.panel21);
            this.panel20.Controls.Add(this.label_Joy_SC2);
            this.panel20.Location = new System.Drawing.Point(6, 7);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(500, 506);
            this.panel20.TabIndex = 80;
            this.panel20.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint_Grey);
            // 
            // tableLayoutPanel25
            // 
            this.tableLayoutPanel25.ColumnCount = 2;
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel25.Controls.Add(this.button3D_SwitchJoystickMode_SC2, 0, 0);
            this.tableLayoutPanel25.Controls.Add(this.button3D_JoyCal_SC2, 1, 0);
            this.tableLayoutPanel25.Location = new System.Drawing.Point(12, 393);
            this.tableLayoutPanel25.Name = "tableLayoutPanel25";
            this.tableLayoutPanel25.RowCount = 1;
            this.tableLayoutPanel25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel25.Size = new System.Drawing.Size(480, 50);
            this.tableLayoutPanel25.TabIndex = 78;
            // 
            // button3D_SwitchJoystickMode_SC2
            // 
            this.button3D_SwitchJoystickMode_SC2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button3D_SwitchJoystickMode_SC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_SwitchJoystickMode_SC2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_SwitchJoystickMode_SC2.ForeColor = System.Drawing.Color.White;
            this.button3D_SwitchJoystickMode_SC2.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_SwitchJoystickMode_SC2.Location = new System.Drawing.Point(4, 4);
            this.button3D_SwitchJoystickMode_SC2.Margin = new System.Windows.Forms.Padding(4);
            this.button3D_SwitchJoystickMode_SC2.Name = "button3D_SwitchJoystickMode_SC2";
            this.button3D_SwitchJoystickMode_SC2.Size = new System.Drawing.Size(232, 42);
            this.button3D_SwitchJoystickMode_SC2.TabIndex = 77;
            this.button3D_SwitchJoystickMode_SC2.Text_Button = "Switch Joystick Mode";
            this.button3D_SwitchJoystickMode_SC2.Click += new System.EventHandler(this.button3D_SwitchJoystickMode_SC2_Click);
            // 
            // button3D_JoyCal_SC2
            // 
            this.button3D_JoyCal_SC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_JoyCal_SC2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_JoyCal_SC2.ForeColor = System.Drawing.Color.White;
            this.button3D_JoyCal_SC2.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_JoyCal_SC2.Location = new System.Drawing.Point(244, 4);
            this.button3D_JoyCal_SC2.Margin = new System.Windows.Forms.Padding(4);
            this.button3D_JoyCal_SC2.Name = "button3D_JoyCal_SC2";
            this.button3D_JoyCal_SC2.Size = new System.Drawing.Size(232, 42);
            this.button3D_JoyCal_SC2.TabIndex = 74;
            this.button3D_JoyCal_SC2.Text_Button = "Joystick Calibration";
            this.button3D_JoyCal_SC2.Click += new System.EventHandler(this.button3D_JoyCal_SC2_Click);
            // 
            // label_Joy_SC2_Title
            // 
            this.label_Joy_SC2_Title.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Joy_SC2_Title.Location = new System.Drawing.Point(12, 9);
            this.label_Joy_SC2_Title.Name = "label_Joy_SC2_Title";
            this.label_Joy_SC2_Title.Size = new System.Drawing.Size(480, 27);
            this.label_Joy_SC2_Title.TabIndex = 61;
            this.label_Joy_SC2_Title.Text = "Touch Panel Joystick";
            this.label_Joy_SC2_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // joystickPanel_SC2
            // 
            this.joystickPanel_SC2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.joystickPanel_SC2.AutoSize = true;
            this.joystickPanel_SC2.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.joystickPanel_SC2.BackColor = System.Drawing.Color.White;
            this.joystickPanel_SC2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.joystickPanel_SC2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.joystickPanel_SC2.CanUseDualJoystick = false;
            this.joystickPanel_SC2.CausesValidation = false;
            this.joystickPanel_SC2.DeadZoneSizeCentre = 6;
            this.joystickPanel_SC2.DrawDeadZones = true;
            this.joystickPanel_SC2.HorizontalDeadZoneSize = 6;
            this.joystickPanel_SC2.JoystickMode = RMS.joystickPanel.JoystickModeType.SingleAxis;
            this.joystickPanel_SC2.Location = new System.Drawing.Point(15, 39);
            this.joystickPanel_SC2.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.joystickPanel_SC2.Name = "joystickPanel_SC2";
            this.joystickPanel_SC2.Size = new System.Drawing.Size(473, 319);
            this.joystickPanel_SC2.SizeMousePointer = 10;
            this.joystickPanel_SC2.TabIndex = 0;
            this.joystickPanel_SC2.ZoneColours = System.Drawing.Color.Gray;
            this.joystickPanel_SC2.JoystickMovedEvent += new RMS.joystickPanel.MoveEventHandler(this.joystickPanel_SC2_JoystickMovedEvent);
            this.joystickPanel_SC2.Load += new System.EventHandler(this.joystickPanel_SC2_Load);
            this.joystickPanel_SC2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.joystickPanel_SC2_MouseDown);
            this.joystickPanel_SC2.MouseLeave += new System.EventHandler(this.joystickPanel_SC2_MouseLeave);
            this.joystickPanel_SC2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.joystickPanel_SC2_MouseMove);
            this.joystickPanel_SC2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.joystickPanel_SC2_MouseUp);
            // 
            // panel21
            // 
            this.panel21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel21.CausesValidation = false;
            this.panel21.Controls.Add(this.tableLayoutPanel26);
            this.panel21.Controls.Add(this.label70);
            this.panel21.Location = new System.Drawing.Point(12, 443);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(480, 60);
            this.panel21.TabIndex = 2;
            // 
            // tableLayoutPanel26
            // 
            this.tableLayoutPanel26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel26.ColumnCount = 2;
            this.tableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel26.Controls.Add(this.radioButton_Joystick_Enable_SC2, 0, 0);
            this.tableLayoutPanel26.Controls.Add(this.radioButton_Joystick_Disable_SC2, 1, 0);
            this.tableLayoutPanel26.Location = new System.Drawing.Point(140, 5);
            this.tableLayoutPanel26.Name = "tableLayoutPanel26";
            this.tableLayoutPanel26.RowCount = 1;
            this.tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel26.Size = new System.Drawing.Size(336, 52);
            this.tableLayoutPanel26.TabIndex = 4;
            // 
            // radioButton_Joystick_Enable_SC2
            // 
            this.radioButton_Joystick_Enable_SC2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_Joystick_Enable_SC2.Checked = true;
            this.radioButton_Joystick_Enable_SC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_Joystick_Enable_SC2.FlatAppearance.BorderSize = 0;
            this.radioButton_Joystick_Enable_SC2.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_Joystick_Enable_SC2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_Joystick_Enable_SC2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_Joystick_Enable_SC2.Location = new System.Drawing.Point(3, 3);
            this.radioButton_Joystick_Enable_SC2.Name = "radioButton_Joystick_Enable_SC2";
            this.radioButton_Joystick_Enable_SC2.Size = new System.Drawing.Size(162, 46);
            this.radioButton_Joystick_Enable_SC2.TabIndex = 1;
            this.radioButton_Joystick_Enable_SC2.TabStop = true;
            this.radioButton_Joystick_Enable_SC2.Text = "Enable";
            this.radioButton_Joystick_Enable_SC2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_Joystick_Enable_SC2.UseVisualStyleBackColor = true;
            this.radioButton_Joystick_Enable_SC2.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged_1);
            this.radioButton_Joystick_Enable_SC2.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_Joystick_Disable_SC2
            // 
            this.radioButton_Joystick_Disable_SC2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_Joystick_Disable_SC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_Joystick_Disable_SC2.FlatAppearance.BorderSize = 0;
            this.radioButton_Joystick_Disable_SC2.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_Joystick_Disable_SC2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_Joystick_Disable_SC2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_Joystick_Disable_SC2.Location = new System.Drawing.Point(171, 3);
            this.radioButton_Joystick_Disable_SC2.Name = "radioButton_Joystick_Disable_SC2";
            this.radioButton_Joystick_Disable_SC2.Size = new System.Drawing.Size(162, 46);
            this.radioButton_Joystick_Disable_SC2.TabIndex = 2;
            this.radioButton_Joystick_Disable_SC2.Text = "Disable";
            this.radioButton_Joystick_Disable_SC2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_Joystick_Disable_SC2.UseVisualStyleBackColor = true;
            this.radioButton_Joystick_Disable_SC2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged_1);
            this.radioButton_Joystick_Disable_SC2.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // label70
            // 
            this.label70.Font = new System.Drawing.Font("Arial", 12F);
            this.label70.Location = new System.Drawing.Point(4, 3);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(115, 55);
            this.label70.TabIndex = 3;
            this.label70.Text = "External Joystick";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Joy_SC2
            // 
            this.label_Joy_SC2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Joy_SC2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Joy_SC2.Location = new System.Drawing.Point(11, 365);
            this.label_Joy_SC2.Name = "label_Joy_SC2";
            this.label_Joy_SC2.Size = new System.Drawing.Size(484, 28);
            this.label_Joy_SC2.TabIndex = 3;
            this.label_Joy_SC2.Text = "label_Joy_X_Y";
            this.label_Joy_SC2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage_Info
            // 
            this.tabPage_Info.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage_Info.CausesValidation = false;
            this.tabPage_Info.Controls.Add(this.panel17);
            this.tabPage_Info.Controls.Add(this.panel9);
            this.tabPage_Info.Location = new System.Drawing.Point(4, 46);
            this.tabPage_Info.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage_Info.Name = "tabPage_Info";
            this.tabPage_Info.Size = new System.Drawing.Size(988, 596);
            this.tabPage_Info.TabIndex = 2;
            this.tabPage_Info.Text = "Options";
            this.tabPage_Info.UseVisualStyleBackColor = true;
            // 
            // panel17
            // 
            this.panel17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));

            this.panel17.Controls.Add(this.flowLayoutPanel3);
            this.panel17.Location = new System.Drawing.Point(6, 6);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(546, 583);
            this.panel17.TabIndex = 86;

            this.panel17.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint_Grey);

            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel3.Controls.Add(this.panel_Metric_Selection);
            this.flowLayoutPanel3.Controls.Add(this.panel_Exhibition);
            this.flowLayoutPanel3.Controls.Add(this.panel_MotorCal);
            this.flowLayoutPanel3.Controls.Add(this.panel_SC2_Encoder_Default_Values);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 5);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(539, 556);
            this.flowLayoutPanel3.TabIndex = 87;
            // 
            // panel_Metric_Selection
            // 
            this.panel_Metric_Selection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Metric_Selection.Controls.Add(this.tableLayoutPanel7);
            this.panel_Metric_Selection.Controls.Add(this.label34);
            this.panel_Metric_Selection.Location = new System.Drawing.Point(3, 3);
            this.panel_Metric_Selection.Name = "panel_Metric_Selection";
            this.panel_Metric_Selection.Size = new System.Drawing.Size(526, 113);
            this.panel_Metric_Selection.TabIndex = 73;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.radioButton_Metric, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.radioButton_Imperial, 2, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(21, 31);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(478, 65);
            this.tableLayoutPanel7.TabIndex = 1;
            // 
            // radioButton_Metric
            // 
            this.radioButton_Metric.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_Metric.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_Metric.FlatAppearance.BorderSize = 0;
            this.radioButton_Metric.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_Metric.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_Metric.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_Metric.Location = new System.Drawing.Point(3, 3);
            this.radioButton_Metric.Name = "radioButton_Metric";
            this.radioButton_Metric.Size = new System.Drawing.Size(223, 59);
            this.radioButton_Metric.TabIndex = 8;
            this.radioButton_Metric.Text = "Metric";
            this.radioButton_Metric.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_Metric.UseVisualStyleBackColor = true;
            this.radioButton_Metric.CheckedChanged += new System.EventHandler(this.radioButton_Metric_CheckedChanged);
            this.radioButton_Metric.Click += new System.EventHandler(this.radioButton_Metric_Click);
            this.radioButton_Metric.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // radioButton_Imperial
            // 
            this.radioButton_Imperial.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_Imperial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_Imperial.FlatAppearance.BorderSize = 0;
            this.radioButton_Imperial.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radioButton_Imperial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton_Imperial.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_Imperial.Location = new System.Drawing.Point(252, 3);
            this.radioButton_Imperial.Name = "radioButton_Imperial";
            this.radioButton_Imperial.Size = new System.Drawing.Size(223, 59);
            this.radioButton_Imperial.TabIndex = 9;
            this.radioButton_Imperial.Text = "Imperial";
            this.radioButton_Imperial.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_Imperial.UseVisualStyleBackColor = true;
            this.radioButton_Imperial.CheckedChanged += new System.EventHandler(this.radioButton_Imperial_CheckedChanged);
            this.radioButton_Imperial.Click += new System.EventHandler(this.radioButton_Imperial_Click);
            this.radioButton_Imperial.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButton_Paint);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(-4, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(57, 24);
            this.label34.TabIndex = 0;
            this.label34.Text = "Units";
            // 
            // panel_Exhibition
            // 
            this.panel_Exhibition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Exhibition.Controls.Add(this.label52);
            this.panel_Exhibition.Controls.Add(this.button3D_ExhibitionMode);
            this.panel_Exhibition.Controls.Add(this.label51);
            this.panel_Exhibition.Location = new System.Drawing.Point(3, 122);
            this.panel_Exhibition.Name = "panel_Exhibition";
            this.panel_Exhibition.Size = new System.Drawing.Size(526, 105);
            this.panel_Exhibition.TabIndex = 85;
            // 
            // label52
            // 
            this.label52.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(13, 36);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(246, 55);
            this.label52.TabIndex = 82;
            this.label52.Text = "This option provides repeated scanning over a 300 mm length.  The scanner will re" +
    "set back to zero and repeat the scan.";
            // 
            // button3D_ExhibitionMode
            // 
            this.button3D_ExhibitionMode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_ExhibitionMode.ForeColor = System.Drawing.Color.White;
            this.button3D_ExhibitionMode.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_ExhibitionMode.Location = new System.Drawing.Point(303, 26);
            this.button3D_ExhibitionMode.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.button3D_ExhibitionMode.Name = "button3D_ExhibitionMode";
            this.button3D_ExhibitionMode.Size = new System.Drawing.Size(193, 65);
            this.button3D_ExhibitionMode.TabIndex = 80;
            this.button3D_ExhibitionMode.Text_Button = "Exhibition Mode";
            this.button3D_ExhibitionMode.Click += new System.EventHandler(this.button3D_ExhibitionMode_Click);
            // 
            // label51
            // 
            this.label51.AutoEllipsis = true;
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.ForeColor = System.Drawing.Color.Black;
            this.label51.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label51.Location = new System.Drawing.Point(-4, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(157, 24);
            this.label51.TabIndex = 81;
            this.label51.Text = "Exhibition mode";
            // 
            // panel_MotorCal
            // 
            this.panel_MotorCal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_MotorCal.Controls.Add(this.label_MotorCalRatiolabel_MotorCalRatio2);
            this.panel_MotorCal.Controls.Add(this.button3D_MotorCal);
            this.panel_MotorCal.Controls.Add(this.label_MotorCalRatiolabel_MotorCalRatio);
            this.panel_MotorCal.Controls.Add(this.label50);
            this.panel_MotorCal.Location = new System.Drawing.Point(0, 230);
            this.panel_MotorCal.Margin = new System.Windows.Forms.Padding(0);
            this.panel_MotorCal.Name = "panel_MotorCal";
            this.panel_MotorCal.Size = new System.Drawing.Size(529, 105);
            this.panel_MotorCal.TabIndex = 86;
            // 
            // label_MotorCalRatiolabel_MotorCalRatio2
            // 
            this.label_MotorCalRatiolabel_MotorCalRatio2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_MotorCalRatiolabel_MotorCalRatio2.Location = new System.Drawing.Point(14, 67);
            this.label_MotorCalRatiolabel_MotorCalRatio2.Name = "label_MotorCalRatiolabel_MotorCalRatio2";
            this.label_MotorCalRatiolabel_MotorCalRatio2.Size = new System.Drawing.Size(272, 20);
            this.label_MotorCalRatiolabel_MotorCalRatio2.TabIndex = 84;
            this.label_MotorCalRatiolabel_MotorCalRatio2.Text = "Ratio:";
            // 
            // button3D_MotorCal
            // 
            this.button3D_MotorCal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_MotorCal.ForeColor = System.Drawing.Color.White;
            this.button3D_MotorCal.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_MotorCal.Location = new System.Drawing.Point(306, 34);
            this.button3D_MotorCal.Margin = new System.Windows.Forms.Padding(4);
            this.button3D_MotorCal.Name = "button3D_MotorCal";
            this.button3D_MotorCal.Size = new System.Drawing.Size(193, 65);
            this.button3D_MotorCal.TabIndex = 82;
            this.button3D_MotorCal.Text_Button = "Begin Motor Calibration";
            this.button3D_MotorCal.Click += new System.EventHandler(this.button3D_MotorCal_Click);
            // 
            // label_MotorCalRatiolabel_MotorCalRatio
            // 
            this.label_MotorCalRatiolabel_MotorCalRatio.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_MotorCalRatiolabel_MotorCalRatio.Location = new System.Drawing.Point(14, 47);
            this.label_MotorCalRatiolabel_MotorCalRatio.Name = "label_MotorCalRatiolabel_MotorCalRatio";
            this.label_MotorCalRatiolabel_MotorCalRatio.Size = new System.Drawing.Size(272, 20);
            this.label_MotorCalRatiolabel_MotorCalRatio.TabIndex = 83;
            this.label_MotorCalRatiolabel_MotorCalRatio.Text = "Ratio:";
            // 
            // label50
            // 
            this.label50.AutoEllipsis = true;
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.ForeColor = System.Drawing.Color.Black;
            this.label50.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label50.Location = new System.Drawing.Point(0, 6);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(226, 24);
            this.label50.TabIndex = 81;
            this.label50.Text = "Drive Motor Calibration";
            // 
            // panel_SC2_Encoder_Default_Values
            // 
            this.panel_SC2_Encoder_Default_Values.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_SC2_Encoder_Default_Values.Controls.Add(this.tableLayoutPanel21);
            this.panel_SC2_Encoder_Default_Values.Controls.Add(this.tableLayoutPanel29);
            this.panel_SC2_Encoder_Default_Values.Controls.Add(this.label80);
            this.panel_SC2_Encoder_Default_Values.Location = new System.Drawing.Point(0, 335);
            this.panel_SC2_Encoder_Default_Values.Margin = new System.Windows.Forms.Padding(0);
            this.panel_SC2_Encoder_Default_Values.Name = "panel_SC2_Encoder_Default_Values";
            this.panel_SC2_Encoder_Default_Values.Size = new System.Drawing.Size(529, 79);
            this.panel_SC2_Encoder_Default_Values.TabIndex = 87;
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.ColumnCount = 3;
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel21.Controls.Add(this.label74, 2, 0);
            this.tableLayoutPanel21.Controls.Add(this.label75, 0, 0);
            this.tableLayoutPanel21.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel21.Location = new System.Drawing.Point(3, 27);
            this.tableLayoutPanel21.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.RowCount = 1;
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 99.99999F));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel21.Size = new System.Drawing.Size(507, 24);
            this.tableLayoutPanel21.TabIndex = 89;
            // 
            // label74
            // 
            this.label74.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.Location = new System.Drawing.Point(306, 0);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(188, 19);
            this.label74.TabIndex = 80;
            this.label74.Text = "Value";
            this.label74.UseCompatibleTextRendering = true;
            // 
            // label75
            // 
            this.label75.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label75.Location = new System.Drawing.Point(3, 0);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(141, 19);
            this.label75.TabIndex = 79;
            this.label75.Text = "M2M Setting";
            this.label75.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel29
            // 
            this.tableLayoutPanel29.ColumnCount = 3;
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27F));
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel29.Controls.Add(this.label78, 2, 0);
            this.tableLayoutPanel29.Controls.Add(this.label79, 1, 0);
            this.tableLayoutPanel29.Controls.Add(this.label76, 0, 0);
            this.tableLayoutPanel29.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel29.Location = new System.Drawing.Point(3, 51);
            this.tableLayoutPanel29.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel29.Name = "tableLayoutPanel29";
            this.tableLayoutPanel29.RowCount = 1;
            this.tableLayoutPanel29.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel29.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel29.Size = new System.Drawing.Size(507, 24);
            this.tableLayoutPanel29.TabIndex = 90;

            this.tableLayoutPanel29.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel29_Paint);
            // 
            // label78
            // 
            this.label78.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label78.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label78.Location = new System.Drawing.Point(306, 0);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(198, 24);
            this.label78.TabIndex = 77;
            this.label78.Text = "= 26 pulses/mm";
            this.label78.UseCompatibleTextRendering = true;
            // 
            // label79
            // 
            this.label79.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label79.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label79.Location = new System.Drawing.Point(170, 0);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(130, 24);
            this.label79.TabIndex = 81;
            this.label79.Text = "Encoder 1";
            this.label79.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label79.UseCompatibleTextRendering = true;
            // 
            // label76
            // 
            this.label76.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label76.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label76.Location = new System.Drawing.Point(3, 0);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(161, 24);
            this.label76.TabIndex = 1;
            this.label76.Text = "Coder 1:";
            this.label76.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label76.UseCompatibleTextRendering = true;
            // 
            // label80
            // 
            this.label80.AutoEllipsis = true;
            this.label80.AutoSize = true;
            this.label80.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label80.ForeColor = System.Drawing.Color.Black;
            this.label80.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label80.Location = new System.Drawing.Point(6, 3);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(342, 24);
            this.label80.TabIndex = 88;
            this.label80.Text = "Scorpion2 Encoder Values (Default)";
            // 
            // panel9
            // 
            this.panel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel9.CausesValidation = false;
            this.panel9.Controls.Add(this.flowLayoutPanel4);
            this.panel9.Controls.Add(this.button3D1);
            this.panel9.Location = new System.Drawing.Point(558, 6);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(424, 583);
            this.panel9.TabIndex = 71;
            this.panel9.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint_Grey);
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanel4.Controls.Add(this.panel_SoftwareVersion);
            this.flowLayoutPanel4.Controls.Add(this.panel_RMS_Firmware);
            this.flowLayoutPanel4.Controls.Add(this.panel_SC2_Firmware);
            this.flowLayoutPanel4.Controls.Add(this.panel_LogUSB);
            this.flowLayoutPanel4.Controls.Add(this.panel_Application);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(418, 577);
            this.flowLayoutPanel4.TabIndex = 84;
            // 
            // panel_SoftwareVersion
            // 
            this.panel_SoftwareVersion.Controls.Add(this.button3D_USB_Update);
            this.panel_SoftwareVersion.Controls.Add(this.button3D_Software_Update);
            this.panel_SoftwareVersion.Controls.Add(this.label_Software_Version);
            this.panel_SoftwareVersion.Location = new System.Drawing.Point(3, 3);
            this.panel_SoftwareVersion.Name = "panel_SoftwareVersion";
            this.panel_SoftwareVersion.Size = new System.Drawing.Size(415, 115);
            this.panel_SoftwareVersion.TabIndex = 83;
            // 
            // button3D_USB_Update
            // 
            this.button3D_USB_Update.Enabled = false;
            this.button3D_USB_Update.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_USB_Update.ForeColor = System.Drawing.Color.White;
            this.button3D_USB_Update.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_USB_Update.Location = new System.Drawing.Point(212, 31);
            this.button3D_USB_Update.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.button3D_USB_Update.Name = "button3D_USB_Update";
            this.button3D_USB_Update.Size = new System.Drawing.Size(184, 65);
            this.button3D_USB_Update.TabIndex = 81;
            this.button3D_USB_Update.Text_Button = "Check for Update via USB";
            this.button3D_USB_Update.Click += new System.EventHandler(this.button3D_USB_Update_Click);
            // 
            // button3D_Software_Update
            // 
            this.button3D_Software_Update.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_Software_Update.ForeColor = System.Drawing.Color.White;
            this.button3D_Software_Update.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_Software_Update.Location = new System.Drawing.Point(21, 31);
            this.button3D_Software_Update.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.button3D_Software_Update.Name = "button3D_Software_Update";
            this.button3D_Software_Update.Size = new System.Drawing.Size(184, 65);
            this.button3D_Software_Update.TabIndex = 79;
            this.button3D_Software_Update.Text_Button = "Check for Update Over Internet";
            this.button3D_Software_Update.Click += new System.EventHandler(this.button3D_Software_Update_Click);
            // 
            // label_Software_Version
            // 
            this.label_Software_Version.AutoEllipsis = true;
            this.label_Software_Version.AutoSize = true;
            this.label_Software_Version.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Software_Version.ForeColor = System.Drawing.Color.Black;
            this.label_Software_Version.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label_Software_Version.Location = new System.Drawing.Point(-4, 0);
            this.label_Software_Version.Name = "label_Software_Version";
            this.label_Software_Version.Size = new System.Drawing.Size(166, 24);
            this.label_Software_Version.TabIndex = 80;
            this.label_Software_Version.Text = "Software Update";
            this.label_Software_Version.Click += new System.EventHandler(this.label_Software_Version_Click);
            this.label_Software_Version.Paint += new System.Windows.Forms.PaintEventHandler(this.label_Software_Version_Paint);
            // 
            // panel_RMS_Firmware
            // 
            this.panel_RMS_Firmware.Controls.Add(this.label31);
            this.panel_RMS_Firmware.Controls.Add(this.label_RMS_Firmware);
            this.panel_RMS_Firmware.Location = new System.Drawing.Point(3, 124);
            this.panel_RMS_Firmware.Name = "panel_RMS_Firmware";
            this.panel_RMS_Firmware.Size = new System.Drawing.Size(415, 98);
            this.panel_RMS_Firmware.TabIndex = 85;
            // 
            // label31
            // 
            this.label31.AutoEllipsis = true;
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label31.Location = new System.Drawing.Point(3, 2);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(149, 24);
            this.label31.TabIndex = 71;
            this.label31.Text = "RMS Firmware";
            // 
            // label_RMS_Firmware
            // 
            this.label_RMS_Firmware.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RMS_Firmware.Location = new System.Drawing.Point(18, 24);
            this.label_RMS_Firmware.Name = "label_RMS_Firmware";
            this.label_RMS_Firmware.Size = new System.Drawing.Size(374, 64);
            this.label_RMS_Firmware.TabIndex = 71;
            this.label_RMS_Firmware.Text = "RMS Firmware Version: ";

        }
    }
}
