/*
 * Configures the firmware, USB log and application panels and the header, and connects their click
 * handlers.
 */
using RMS_UI.Properties;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control : UserControl
    {
        /// <summary>
        /// Layout is resumed only at the end, after every container's children and properties are
        /// set.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RMS_Mantis_Gekko_Control));
            this.label_RMS_Firmware.TextAlign = ContentAlignment.MiddleLeft;
            this.label_RMS_Firmware.UseCompatibleTextRendering = true;
            //
            // panel_SC2_Firmware
            //
            this.panel_SC2_Firmware.Controls.Add(this.tableLayoutPanel20);
            this.panel_SC2_Firmware.Controls.Add(this.labelScorpionStatus);
            this.panel_SC2_Firmware.Controls.Add(this.label72);
            this.panel_SC2_Firmware.Location = new System.Drawing.Point(3, 228);
            this.panel_SC2_Firmware.Name = "panel_SC2_Firmware";
            this.panel_SC2_Firmware.Size = new System.Drawing.Size(415, 133);
            this.panel_SC2_Firmware.TabIndex = 84;
            //
            // tableLayoutPanel20
            //
            this.tableLayoutPanel20.ColumnCount = 2;
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel20.Controls.Add(this.button3D_SC2_OpenConnection, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.button3D_SC2_Disconnect, 1, 0);
            this.tableLayoutPanel20.Location = new System.Drawing.Point(18, 71);
            this.tableLayoutPanel20.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 1;
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel20.Size = new System.Drawing.Size(384, 57);
            this.tableLayoutPanel20.TabIndex = 84;
            //
            // button3D_SC2_OpenConnection
            //
            this.button3D_SC2_OpenConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_SC2_OpenConnection.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_SC2_OpenConnection.ForeColor = System.Drawing.Color.White;
            this.button3D_SC2_OpenConnection.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_SC2_OpenConnection.Location = new System.Drawing.Point(4, 4);
            this.button3D_SC2_OpenConnection.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_SC2_OpenConnection.Name = "button3D_SC2_OpenConnection";
            this.button3D_SC2_OpenConnection.Size = new System.Drawing.Size(184, 49);
            this.button3D_SC2_OpenConnection.TabIndex = 71;
            this.button3D_SC2_OpenConnection.Text_Button = "Connect";
            this.button3D_SC2_OpenConnection.Click += new System.EventHandler(this.button3D_SC2_OpenConnection_Click);
            //
            // button3D_SC2_Disconnect
            //
            this.button3D_SC2_Disconnect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_SC2_Disconnect.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_SC2_Disconnect.ForeColor = System.Drawing.Color.White;
            this.button3D_SC2_Disconnect.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_SC2_Disconnect.Location = new System.Drawing.Point(196, 4);
            this.button3D_SC2_Disconnect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_SC2_Disconnect.Name = "button3D_SC2_Disconnect";
            this.button3D_SC2_Disconnect.Size = new System.Drawing.Size(184, 49);
            this.button3D_SC2_Disconnect.TabIndex = 72;
            this.button3D_SC2_Disconnect.Text_Button = "Disconnect";
            this.button3D_SC2_Disconnect.Click += new System.EventHandler(this.button3D_SC2_Disconnect_Click);
            //
            // labelScorpionStatus
            //
            this.labelScorpionStatus.AutoEllipsis = true;
            this.labelScorpionStatus.AutoSize = true;
            this.labelScorpionStatus.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelScorpionStatus.ForeColor = System.Drawing.Color.Black;
            this.labelScorpionStatus.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelScorpionStatus.Location = new System.Drawing.Point(14, 33);
            this.labelScorpionStatus.Name = "labelScorpionStatus";
            this.labelScorpionStatus.Size = new System.Drawing.Size(322, 24);
            this.labelScorpionStatus.TabIndex = 83;
            this.labelScorpionStatus.Text = "Scorpion2 Status: Not Connected";
            //
            // label72
            //
            this.label72.AutoEllipsis = true;
            this.label72.AutoSize = true;
            this.label72.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label72.ForeColor = System.Drawing.Color.Black;
            this.label72.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label72.Location = new System.Drawing.Point(-2, 0);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(105, 24);
            this.label72.TabIndex = 74;
            this.label72.Text = "Scorpion2";
            //
            // panel_LogUSB
            //
            this.panel_LogUSB.Controls.Add(this.button3D_Export_Log);
            this.panel_LogUSB.Controls.Add(this.label38);
            this.panel_LogUSB.Location = new System.Drawing.Point(3, 367);
            this.panel_LogUSB.Name = "panel_LogUSB";
            this.panel_LogUSB.Size = new System.Drawing.Size(415, 100);
            this.panel_LogUSB.TabIndex = 82;
            //
            // button3D_Export_Log
            //
            this.button3D_Export_Log.Enabled = false;
            this.button3D_Export_Log.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_Export_Log.ForeColor = System.Drawing.Color.White;
            this.button3D_Export_Log.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_Export_Log.Location = new System.Drawing.Point(21, 29);
            this.button3D_Export_Log.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.button3D_Export_Log.Name = "button3D_Export_Log";
            this.button3D_Export_Log.Size = new System.Drawing.Size(375, 65);
            this.button3D_Export_Log.TabIndex = 74;
            this.button3D_Export_Log.Text_Button = "Export Log (No Drive Connected)";
            this.button3D_Export_Log.Click += new System.EventHandler(this.button3D_Export_Log_Click);
            //
            // label38
            //
            this.label38.AutoEllipsis = true;
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.ForeColor = System.Drawing.Color.Black;
            this.label38.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label38.Location = new System.Drawing.Point(-4, 3);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(173, 24);
            this.label38.TabIndex = 76;
            this.label38.Text = "Log to USB Drive";
            //
            // panel_Application
            //
            this.panel_Application.Controls.Add(this.button3D_CloseSoftware);
            this.panel_Application.Controls.Add(this.label35);
            this.panel_Application.Location = new System.Drawing.Point(3, 473);
            this.panel_Application.Name = "panel_Application";
            this.panel_Application.Size = new System.Drawing.Size(415, 97);
            this.panel_Application.TabIndex = 83;
            //
            // button3D_CloseSoftware
            //
            this.button3D_CloseSoftware.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_CloseSoftware.ForeColor = System.Drawing.Color.White;
            this.button3D_CloseSoftware.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_CloseSoftware.Location = new System.Drawing.Point(21, 26);
            this.button3D_CloseSoftware.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.button3D_CloseSoftware.Name = "button3D_CloseSoftware";
            this.button3D_CloseSoftware.Size = new System.Drawing.Size(375, 65);
            this.button3D_CloseSoftware.TabIndex = 72;
            this.button3D_CloseSoftware.Text_Button = "Close Software";
            this.button3D_CloseSoftware.Click += new System.EventHandler(this.button_CloseSoftware_Click);
            //
            // label35
            //
            this.label35.AutoEllipsis = true;
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label35.Location = new System.Drawing.Point(-2, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(111, 24);
            this.label35.TabIndex = 74;
            this.label35.Text = "Application";
            //
            // button3D1
            //
            this.button3D1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D1.ForeColor = System.Drawing.Color.White;
            this.button3D1.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D1.Location = new System.Drawing.Point(234, 99);
            this.button3D1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.button3D1.Name = "button3D1";
            this.button3D1.Size = new System.Drawing.Size(174, 43);
            this.button3D1.TabIndex = 73;
            this.button3D1.Text_Button = "Get Version";
            this.button3D1.Visible = false;
            this.button3D1.Load += new System.EventHandler(this.button3D1_Load);
            this.button3D1.Click += new System.EventHandler(this.button1_Click_1);
            //
            // panel_Main
            //
            this.panel_Main.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel_Main.BackColor = System.Drawing.Color.Silver;
            this.panel_Main.Location = new System.Drawing.Point(15, 53);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(996, 587);
            this.panel_Main.TabIndex = 4;
            this.panel_Main.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Main_Paint);
            //
            // label_title
            //
            this.label_title.AutoSize = true;
            this.label_title.BackColor = System.Drawing.Color.Transparent;
            this.label_title.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Location = new System.Drawing.Point(418, 10);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(170, 37);
            this.label_title.TabIndex = 5;
            this.label_title.Text = "label_title";
            this.label_title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // pictureBox_Logo
            //
            this.pictureBox_Logo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Logo.ErrorImage = null;
            this.pictureBox_Logo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Logo.Image")));
            this.pictureBox_Logo.Location = new System.Drawing.Point(961, 7);
            this.pictureBox_Logo.Name = "pictureBox_Logo";
            this.pictureBox_Logo.Size = new System.Drawing.Size(48, 47);
            this.pictureBox_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Logo.TabIndex = 6;
            this.pictureBox_Logo.TabStop = false;
            this.pictureBox_Logo.Click += new System.EventHandler(this.pictureBox_Logo_Click);
            //
            // label_Clock
            //
            this.label_Clock.AutoSize = true;
            this.label_Clock.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Clock.ForeColor = System.Drawing.Color.White;
            this.label_Clock.Location = new System.Drawing.Point(14, 14);
            this.label_Clock.Name = "label_Clock";
            this.label_Clock.Size = new System.Drawing.Size(156, 32);
            this.label_Clock.TabIndex = 3;
            this.label_Clock.Text = "label_Clock";
            this.label_Clock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // panel_top_border
            //
            this.panel_top_border.BackColor = System.Drawing.Color.DimGray;
            this.panel_top_border.Location = new System.Drawing.Point(0, 56);
            this.panel_top_border.Name = "panel_top_border";
            this.panel_top_border.Size = new System.Drawing.Size(1026, 10);
            this.panel_top_border.TabIndex = 4;
            //
            // RMS_Mantis_Gekko_Control
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.panel_top_border);
            this.Controls.Add(this.label_Clock);
            this.Controls.Add(this.panel_Title);
            this.Controls.Add(this.pictureBox_Logo);
            this.Controls.Add(this.label_title);
            this.DoubleBuffered = true;
            this.Name = "RMS_Mantis_Gekko_Control";
            this.Size = new System.Drawing.Size(1024, 800);
            this.Load += new System.EventHandler(this.RMS_Mantis_Gekko_Control_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RMS_Mantis_Gekko_Control_Paint);
            this.panel_Title.ResumeLayout(false);
            this.tableLayoutPanel27.ResumeLayout(false);
            this.tabControl_Main.ResumeLayout(false);
            this.tabPage_Control.ResumeLayout(false);
            this.panel_Identify_Scanner.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel_Y_Options.ResumeLayout(false);
            this.panel_Y_Options.PerformLayout();
            this.panel_X_Options.ResumeLayout(false);
            this.panel_X_Options.PerformLayout();
            this.panel_Arm_Speed.ResumeLayout(false);
            this.panel_Arm_Speed.PerformLayout();
            this.tableLayoutPanel19.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel_Scan_Speed.ResumeLayout(false);
            this.panel_Scan_Speed.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.flowLayoutPanel_ScanOrientation.ResumeLayout(false);
            this.flowLayoutPanel_ScanOrientation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ScanPattern)).EndInit();
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_RMS)).EndInit();
            this.tabPage_Joystick.ResumeLayout(false);
            this.panel_JoystickManual.ResumeLayout(false);
            this.panel_JoystickManual.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panel_ManualControls.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel_Manual_Speed.ResumeLayout(false);
            this.panel_Manual_Speed.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.panel_JogTractors.ResumeLayout(false);
            this.panel_JogTractors.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tabPage_Dev_Set.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panel_Alignment.ResumeLayout(false);
            this.panel_Alignment.PerformLayout();
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.tableLayoutPanel30.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel_EncoderValues.ResumeLayout(false);
            this.panel_GravityStep.ResumeLayout(false);
            this.panel_GravityStep.PerformLayout();
            this.tableLayoutPanel16.ResumeLayout(false);
            this.panel1_PreScanSetup.ResumeLayout(false);
            this.panel1_PreScanSetup.PerformLayout();
            this.tabPage_SC2_Control.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel2_SC2_ManualDrive.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            this.tableLayoutPanel28.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.tableLayoutPanel22.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.panel19.PerformLayout();
            this.tableLayoutPanel24.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            this.tableLayoutPanel23.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            this.tableLayoutPanel25.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.tableLayoutPanel26.ResumeLayout(false);
            this.tabPage_Info.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.panel_Metric_Selection.ResumeLayout(false);
            this.panel_Metric_Selection.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.panel_Exhibition.ResumeLayout(false);
            this.panel_Exhibition.PerformLayout();
            this.panel_MotorCal.ResumeLayout(false);
            this.panel_MotorCal.PerformLayout();
            this.panel_SC2_Encoder_Default_Values.ResumeLayout(false);
            this.panel_SC2_Encoder_Default_Values.PerformLayout();
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel29.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.panel_SoftwareVersion.ResumeLayout(false);
            this.panel_SoftwareVersion.PerformLayout();
            this.panel_RMS_Firmware.ResumeLayout(false);
            this.panel_RMS_Firmware.PerformLayout();
            this.panel_SC2_Firmware.ResumeLayout(false);
            this.panel_SC2_Firmware.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.panel_LogUSB.ResumeLayout(false);
            this.panel_LogUSB.PerformLayout();
            this.panel_Application.ResumeLayout(false);
            this.panel_Application.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
