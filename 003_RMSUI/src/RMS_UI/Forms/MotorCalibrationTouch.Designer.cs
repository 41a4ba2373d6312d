namespace RMS_UI.Forms
{
    partial class MotorCalibrationTouch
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

        private void InitializeComponent()
        {
            this.button3D_Close = new Button3D();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.button3D_1 = new Button3D();
            this.button3D_2 = new Button3D();
            this.label_Title = new System.Windows.Forms.Label();
            this.panel_Step1 = new System.Windows.Forms.Panel();
            this.button3D_RunRMS = new Button3D();
            this.textBox_Y_Travel_Distance = new System.Windows.Forms.TextBox();
            this.label_Step1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label_Dist_Unit = new System.Windows.Forms.Label();
            this.panel_Step2 = new System.Windows.Forms.Panel();
            this.label_CalRatio = new System.Windows.Forms.Label();
            this.button3D_ApplyCalRatio = new Button3D();
            this.textBox_Measured_Distance = new System.Windows.Forms.TextBox();
            this.label_Step2 = new System.Windows.Forms.Label();
            this.label_EnterMeasured = new System.Windows.Forms.Label();
            this.label_Measure_Unit = new System.Windows.Forms.Label();
            this.panel_Step3 = new System.Windows.Forms.Panel();
            this.button3D_ReverseRMSCal = new Button3D();
            this.label_Step3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel_Step1.SuspendLayout();
            this.panel_Step2.SuspendLayout();
            this.panel_Step3.SuspendLayout();
            this.SuspendLayout();
            // 
            // button3D_Close
            // 
            this.button3D_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button3D_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_Close.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_Close.Location = new System.Drawing.Point(618, 7);
            this.button3D_Close.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.button3D_Close.Name = "button3D_Close";
            this.button3D_Close.ReverseHighlight = true;
            this.button3D_Close.Size = new System.Drawing.Size(46, 36);
            this.button3D_Close.TabIndex = 9;
            this.button3D_Close.Text_Button = "X";
            this.button3D_Close.Visible = false;
            this.button3D_Close.Click += new System.EventHandler(this.button3D_Close_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.Controls.Add(this.button3D_1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.button3D_2, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(197, 504);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(264, 74);
            this.tableLayoutPanel1.TabIndex = 8;
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            // 
            // button3D_1
            // 
            this.button3D_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_1.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_1.Location = new System.Drawing.Point(4, 5);
            this.button3D_1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.button3D_1.Name = "button3D_1";
            this.button3D_1.Size = new System.Drawing.Size(110, 64);
            this.button3D_1.TabIndex = 0;
            this.button3D_1.Text_Button = "Ok";
            this.button3D_1.Click += new System.EventHandler(this.button3D_1_Click);
            // 
            // button3D_2
            // 
            this.button3D_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3D_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_2.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_2.Location = new System.Drawing.Point(148, 5);
            this.button3D_2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.button3D_2.Name = "button3D_2";
            this.button3D_2.Size = new System.Drawing.Size(112, 64);
            this.button3D_2.TabIndex = 1;
            this.button3D_2.Text_Button = "Cancel";
            this.button3D_2.Click += new System.EventHandler(this.button3D_2_Click);
            // 
            // label_Title
            // 
            this.label_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Title.BackColor = System.Drawing.Color.DimGray;
            this.label_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Title.ForeColor = System.Drawing.Color.White;
            this.label_Title.Location = new System.Drawing.Point(0, -1);
            this.label_Title.Name = "label_Title";
            this.label_Title.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label_Title.Size = new System.Drawing.Size(678, 51);
            this.label_Title.TabIndex = 7;
            this.label_Title.Text = "label_Title";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel_Step1
            // 
            this.panel_Step1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Step1.BackColor = System.Drawing.Color.White;
            this.panel_Step1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Step1.Controls.Add(this.button3D_RunRMS);
            this.panel_Step1.Controls.Add(this.textBox_Y_Travel_Distance);
            this.panel_Step1.Controls.Add(this.label_Step1);
            this.panel_Step1.Controls.Add(this.label4);
            this.panel_Step1.Controls.Add(this.label_Dist_Unit);
            this.panel_Step1.Location = new System.Drawing.Point(12, 60);
            this.panel_Step1.Name = "panel_Step1";
            this.panel_Step1.Size = new System.Drawing.Size(652, 134);
            this.panel_Step1.TabIndex = 62;
            // 
            // button3D_RunRMS
            // 
            this.button3D_RunRMS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.button3D_RunRMS.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button3D_RunRMS.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_RunRMS.ForeColor = System.Drawing.Color.White;
            this.button3D_RunRMS.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_RunRMS.Location = new System.Drawing.Point(186, 73);
            this.button3D_RunRMS.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_RunRMS.Name = "button3D_RunRMS";
            this.button3D_RunRMS.Size = new System.Drawing.Size(394, 51);
            this.button3D_RunRMS.TabIndex = 76;
            this.button3D_RunRMS.Text_Button = "Run RMS";
            this.button3D_RunRMS.Click += new System.EventHandler(this.button3D_RunRMS_Click);
            // 
            // textBox_Y_Travel_Distance
            // 
            this.textBox_Y_Travel_Distance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Y_Travel_Distance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Y_Travel_Distance.Location = new System.Drawing.Point(186, 37);
            this.textBox_Y_Travel_Distance.Name = "textBox_Y_Travel_Distance";
            this.textBox_Y_Travel_Distance.Size = new System.Drawing.Size(394, 29);
            this.textBox_Y_Travel_Distance.TabIndex = 30;
            this.textBox_Y_Travel_Distance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_Y_Travel_Distance_MouseUp);
            // 
            // label_Step1
            // 
            this.label_Step1.AutoSize = true;
            this.label_Step1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Step1.Location = new System.Drawing.Point(3, 2);
            this.label_Step1.Name = "label_Step1";
            this.label_Step1.Size = new System.Drawing.Size(404, 19);
            this.label_Step1.TabIndex = 0;
            this.label_Step1.Text = "Step 1:  Run the RMS forward an estimated distance";
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label4.Location = new System.Drawing.Point(14, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 46);
            this.label4.TabIndex = 28;
            this.label4.Text = "Enter distance to travel";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // label_Dist_Unit
            // 
            this.label_Dist_Unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Dist_Unit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Dist_Unit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_Dist_Unit.Location = new System.Drawing.Point(567, 39);
            this.label_Dist_Unit.Name = "label_Dist_Unit";
            this.label_Dist_Unit.Size = new System.Drawing.Size(64, 26);
            this.label_Dist_Unit.TabIndex = 29;
            this.label_Dist_Unit.Text = "mm";
            this.label_Dist_Unit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel_Step2
            // 
            this.panel_Step2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Step2.BackColor = System.Drawing.Color.White;
            this.panel_Step2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Step2.Controls.Add(this.label_CalRatio);
            this.panel_Step2.Controls.Add(this.button3D_ApplyCalRatio);
            this.panel_Step2.Controls.Add(this.textBox_Measured_Distance);
            this.panel_Step2.Controls.Add(this.label_Step2);
            this.panel_Step2.Controls.Add(this.label_EnterMeasured);
            this.panel_Step2.Controls.Add(this.label_Measure_Unit);
            this.panel_Step2.Location = new System.Drawing.Point(12, 202);
            this.panel_Step2.Name = "panel_Step2";
            this.panel_Step2.Size = new System.Drawing.Size(652, 185);
            this.panel_Step2.TabIndex = 63;
            // 
            // label_CalRatio
            // 
            this.label_CalRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label_CalRatio.AutoEllipsis = true;
            this.label_CalRatio.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CalRatio.ForeColor = System.Drawing.Color.Black;
            this.label_CalRatio.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label_CalRatio.Location = new System.Drawing.Point(186, 95);
            this.label_CalRatio.Name = "label_CalRatio";
            this.label_CalRatio.Size = new System.Drawing.Size(448, 18);
            this.label_CalRatio.TabIndex = 77;
            this.label_CalRatio.Text = "Calibration Ratio: ";
            // 
            // button3D_ApplyCalRatio
            // 
            this.button3D_ApplyCalRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.button3D_ApplyCalRatio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button3D_ApplyCalRatio.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_ApplyCalRatio.ForeColor = System.Drawing.Color.White;
            this.button3D_ApplyCalRatio.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_ApplyCalRatio.Location = new System.Drawing.Point(186, 122);
            this.button3D_ApplyCalRatio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_ApplyCalRatio.Name = "button3D_ApplyCalRatio";
            this.button3D_ApplyCalRatio.Size = new System.Drawing.Size(394, 51);
            this.button3D_ApplyCalRatio.TabIndex = 76;
            this.button3D_ApplyCalRatio.Text_Button = "Apply Calibration Ratio";
            this.button3D_ApplyCalRatio.Click += new System.EventHandler(this.button3D_ApplyCalRatio_Click);
            // 
            // textBox_Measured_Distance
            // 
            this.textBox_Measured_Distance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Measured_Distance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Measured_Distance.Location = new System.Drawing.Point(186, 43);
            this.textBox_Measured_Distance.Name = "textBox_Measured_Distance";
            this.textBox_Measured_Distance.Size = new System.Drawing.Size(394, 29);
            this.textBox_Measured_Distance.TabIndex = 30;
            this.textBox_Measured_Distance.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Measured_Distance_KeyUp);
            this.textBox_Measured_Distance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_Measured_Distance_MouseUp);
            // 
            // label_Step2
            // 
            this.label_Step2.AutoSize = true;
            this.label_Step2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Step2.Location = new System.Drawing.Point(3, 6);
            this.label_Step2.Name = "label_Step2";
            this.label_Step2.Size = new System.Drawing.Size(360, 19);
            this.label_Step2.TabIndex = 0;
            this.label_Step2.Text = "Step 2: Enter the actual distance of RMS travel";
            // 
            // label_EnterMeasured
            // 
            this.label_EnterMeasured.AutoEllipsis = true;
            this.label_EnterMeasured.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_EnterMeasured.ForeColor = System.Drawing.Color.Black;
            this.label_EnterMeasured.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label_EnterMeasured.Location = new System.Drawing.Point(14, 40);
            this.label_EnterMeasured.Name = "label_EnterMeasured";
            this.label_EnterMeasured.Size = new System.Drawing.Size(166, 73);
            this.label_EnterMeasured.TabIndex = 28;
            this.label_EnterMeasured.Text = "Enter measured distance travelled";
            this.label_EnterMeasured.Click += new System.EventHandler(this.label_EnterMeasured_Click);
            // 
            // label_Measure_Unit
            // 
            this.label_Measure_Unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Measure_Unit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Measure_Unit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_Measure_Unit.Location = new System.Drawing.Point(567, 52);
            this.label_Measure_Unit.Name = "label_Measure_Unit";
            this.label_Measure_Unit.Size = new System.Drawing.Size(64, 26);
            this.label_Measure_Unit.TabIndex = 29;
            this.label_Measure_Unit.Text = "mm";
            this.label_Measure_Unit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel_Step3
            // 
            this.panel_Step3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Step3.BackColor = System.Drawing.Color.White;
            this.panel_Step3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Step3.Controls.Add(this.button3D_ReverseRMSCal);
            this.panel_Step3.Controls.Add(this.label_Step3);
            this.panel_Step3.Location = new System.Drawing.Point(12, 396);
            this.panel_Step3.Name = "panel_Step3";
            this.panel_Step3.Size = new System.Drawing.Size(652, 95);
            this.panel_Step3.TabIndex = 64;
            // 
            // button3D_ReverseRMSCal
            // 
            this.button3D_ReverseRMSCal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.button3D_ReverseRMSCal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button3D_ReverseRMSCal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_ReverseRMSCal.ForeColor = System.Drawing.Color.White;
            this.button3D_ReverseRMSCal.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_ReverseRMSCal.Location = new System.Drawing.Point(186, 33);
            this.button3D_ReverseRMSCal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3D_ReverseRMSCal.Name = "button3D_ReverseRMSCal";
            this.button3D_ReverseRMSCal.Size = new System.Drawing.Size(394, 51);
            this.button3D_ReverseRMSCal.TabIndex = 76;
            this.button3D_ReverseRMSCal.Text_Button = "Reverse RMS by ...";
            this.button3D_ReverseRMSCal.Click += new System.EventHandler(this.button3D_ReverseRMSCal_Click);
            // 
            // label_Step3
            // 
            this.label_Step3.AutoSize = true;
            this.label_Step3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Step3.Location = new System.Drawing.Point(3, 1);
            this.label_Step3.Name = "label_Step3";
            this.label_Step3.Size = new System.Drawing.Size(331, 19);
            this.label_Step3.TabIndex = 0;
            this.label_Step3.Text = "Step 3 (Optional): Go back to start position";
            // 
            // MotorCalibrationTouch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(678, 585);
            this.ControlBox = false;
            this.Controls.Add(this.panel_Step3);
            this.Controls.Add(this.panel_Step2);
            this.Controls.Add(this.panel_Step1);
            this.Controls.Add(this.button3D_Close);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label_Title);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MotorCalibrationTouch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MessageFormTouch";
            this.Activated += new System.EventHandler(this.MotorCalibrationTouch_Activated);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MessageFormTouch_Paint);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel_Step1.ResumeLayout(false);
            this.panel_Step1.PerformLayout();
            this.panel_Step2.ResumeLayout(false);
            this.panel_Step2.PerformLayout();
            this.panel_Step3.ResumeLayout(false);
            this.panel_Step3.PerformLayout();
            this.ResumeLayout(false);

        }

        private Button3D button3D_Close;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Button3D button3D_1;
        private Button3D button3D_2;
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Panel panel_Step1;
        private System.Windows.Forms.TextBox textBox_Y_Travel_Distance;
        private System.Windows.Forms.Label label_Step1;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label_Dist_Unit;
        private Button3D button3D_RunRMS;
        private System.Windows.Forms.Panel panel_Step2;
        private Button3D button3D_ApplyCalRatio;
        private System.Windows.Forms.TextBox textBox_Measured_Distance;
        private System.Windows.Forms.Label label_Step2;
        private System.Windows.Forms.Label label_EnterMeasured;
        public System.Windows.Forms.Label label_Measure_Unit;
        private System.Windows.Forms.Label label_CalRatio;
        private System.Windows.Forms.Panel panel_Step3;
        private Button3D button3D_ReverseRMSCal;
        private System.Windows.Forms.Label label_Step3;
    }
}
