namespace RMS_UI
{
    partial class ScanViewMessageBox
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
            this.label_Title = new System.Windows.Forms.Label();
            this.button3D_1 = new Button3D();
            this.button3D2 = new Button3D();
            this.scanMapControl1 = new RMS_UI.Map.ScanMapControl();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Title.BackColor = System.Drawing.Color.DimGray;
            this.label_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Title.ForeColor = System.Drawing.Color.White;
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label_Title.Size = new System.Drawing.Size(700, 47);
            this.label_Title.TabIndex = 7;
            this.label_Title.Text = "label_Title";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button3D_1
            // 
            this.button3D_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button3D_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D_1.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D_1.Location = new System.Drawing.Point(255, 447);
            this.button3D_1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.button3D_1.Name = "button3D_1";
            this.button3D_1.Size = new System.Drawing.Size(190, 64);
            this.button3D_1.TabIndex = 0;
            this.button3D_1.Text_Button = "Ok";
            this.button3D_1.Click += new System.EventHandler(this.button3D_1_Click);
            // 
            // button3D2
            // 
            this.button3D2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button3D2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3D2.ForeColor2 = System.Drawing.SystemColors.ControlText;
            this.button3D2.Location = new System.Drawing.Point(649, 5);
            this.button3D2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.button3D2.Name = "button3D2";
            this.button3D2.ReverseHighlight = true;
            this.button3D2.Size = new System.Drawing.Size(46, 36);
            this.button3D2.TabIndex = 6;
            this.button3D2.Text_Button = "X";
            this.button3D2.Click += new System.EventHandler(this.button3D2_Click);
            // 
            // scanMapControl1
            // 
            this.scanMapControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scanMapControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scanMapControl1.Location = new System.Drawing.Point(3, 50);
            this.scanMapControl1.Name = "scanMapControl1";
            this.scanMapControl1.RMS_Head_Width = 450D;
            this.scanMapControl1.RMS_ProbeCentre = 0D;
            this.scanMapControl1.RMS_ProbeOffset = 0D;
            this.scanMapControl1.RMS_ProbeStep = 50D;
            this.scanMapControl1.RMS_ScanStyle = Common.ScanStyle.Raster_PaintBrush_Forward;
            this.scanMapControl1.RMS_CombScanning = Common.CombScanning.Comb_Off;
            this.scanMapControl1.RMS_ScanWidth = 200D;
            this.scanMapControl1.RMS_Travel_Length = 500D;
            this.scanMapControl1.RMS_Vertical_Inc = 2D;
            this.scanMapControl1.Size = new System.Drawing.Size(692, 389);
            this.scanMapControl1.TabIndex = 0;
            this.scanMapControl1.Load += new System.EventHandler(this.scanMapControl1_Load);
            // 
            // ScanViewMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.button3D_1);
            this.Controls.Add(this.button3D2);
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.scanMapControl1);
            this.Name = "ScanViewMessageBox";
            this.Size = new System.Drawing.Size(700, 520);
            this.ResumeLayout(false);

        }

        private RMS_UI.Map.ScanMapControl scanMapControl1;
        private Button3D button3D2;
        private System.Windows.Forms.Label label_Title;
        private Button3D button3D_1;
    }
}
