namespace RMS_UI.Paint_Brush_Mantis_Gekko_M2M
{
    partial class RMSManualHeadSelection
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label_Title = new System.Windows.Forms.Label();
            this.button_Auto = new System.Windows.Forms.Button();
            this.button_RMS_300 = new System.Windows.Forms.Button();
            this.button_RMS_450 = new System.Windows.Forms.Button();
            this.button_RMS_600 = new System.Windows.Forms.Button();
            this.button_ARC_24_36 = new System.Windows.Forms.Button();
            this.button_ARC_36_48 = new System.Windows.Forms.Button();
            this.button_MSKIP = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Title.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(633, 40);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "Identify Scanner";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_Auto
            // 
            this.button_Auto.Font = new System.Drawing.Font("Arial", 14F);
            this.button_Auto.Location = new System.Drawing.Point(8, 50);
            this.button_Auto.Name = "button_Auto";
            this.button_Auto.Size = new System.Drawing.Size(320, 60);
            this.button_Auto.TabIndex = 1;
            this.button_Auto.Text = "Identify automatically";
            this.button_Auto.UseVisualStyleBackColor = true;
            this.button_Auto.Click += new System.EventHandler(this.button_Head_Click);
            // 
            // button_RMS_300
            // 
            this.button_RMS_300.Font = new System.Drawing.Font("Arial", 14F);
            this.button_RMS_300.Location = new System.Drawing.Point(8, 120);
            this.button_RMS_300.Name = "button_RMS_300";
            this.button_RMS_300.Size = new System.Drawing.Size(150, 60);
            this.button_RMS_300.TabIndex = 2;
            this.button_RMS_300.Text = "RMS 300";
            this.button_RMS_300.UseVisualStyleBackColor = true;
            this.button_RMS_300.Click += new System.EventHandler(this.button_Head_Click);
            // 
            // button_RMS_450
            // 
            this.button_RMS_450.Font = new System.Drawing.Font("Arial", 14F);
            this.button_RMS_450.Location = new System.Drawing.Point(166, 120);
            this.button_RMS_450.Name = "button_RMS_450";
            this.button_RMS_450.Size = new System.Drawing.Size(150, 60);
            this.button_RMS_450.TabIndex = 3;
            this.button_RMS_450.Text = "RMS 450";
            this.button_RMS_450.UseVisualStyleBackColor = true;
            this.button_RMS_450.Click += new System.EventHandler(this.button_Head_Click);
            // 
            // button_RMS_600
            // 
            this.button_RMS_600.Font = new System.Drawing.Font("Arial", 14F);
            this.button_RMS_600.Location = new System.Drawing.Point(324, 120);
            this.button_RMS_600.Name = "button_RMS_600";
            this.button_RMS_600.Size = new System.Drawing.Size(150, 60);
            this.button_RMS_600.TabIndex = 4;
            this.button_RMS_600.Text = "RMS 600";
            this.button_RMS_600.UseVisualStyleBackColor = true;
            this.button_RMS_600.Click += new System.EventHandler(this.button_Head_Click);
            // 
            // button_ARC_24_36
            // 
            this.button_ARC_24_36.Font = new System.Drawing.Font("Arial", 14F);
            this.button_ARC_24_36.Location = new System.Drawing.Point(8, 190);
            this.button_ARC_24_36.Name = "button_ARC_24_36";
            this.button_ARC_24_36.Size = new System.Drawing.Size(230, 60);
            this.button_ARC_24_36.TabIndex = 5;
            this.button_ARC_24_36.Text = "RMS ARC 24\"-36\"";
            this.button_ARC_24_36.UseVisualStyleBackColor = true;
            this.button_ARC_24_36.Click += new System.EventHandler(this.button_Head_Click);
            // 
            // button_ARC_36_48
            // 
            this.button_ARC_36_48.Font = new System.Drawing.Font("Arial", 14F);
            this.button_ARC_36_48.Location = new System.Drawing.Point(246, 190);
            this.button_ARC_36_48.Name = "button_ARC_36_48";
            this.button_ARC_36_48.Size = new System.Drawing.Size(230, 60);
            this.button_ARC_36_48.TabIndex = 6;
            this.button_ARC_36_48.Text = "RMS ARC 36\"-48\"";
            this.button_ARC_36_48.UseVisualStyleBackColor = true;
            this.button_ARC_36_48.Click += new System.EventHandler(this.button_Head_Click);
            // 
            // button_MSKIP
            // 
            this.button_MSKIP.Font = new System.Drawing.Font("Arial", 14F);
            this.button_MSKIP.Location = new System.Drawing.Point(8, 260);
            this.button_MSKIP.Name = "button_MSKIP";
            this.button_MSKIP.Size = new System.Drawing.Size(150, 60);
            this.button_MSKIP.TabIndex = 7;
            this.button_MSKIP.Text = "M-Skip";
            this.button_MSKIP.UseVisualStyleBackColor = true;
            this.button_MSKIP.Click += new System.EventHandler(this.button_Head_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Font = new System.Drawing.Font("Arial", 14F);
            this.button_Cancel.Location = new System.Drawing.Point(8, 330);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(150, 60);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Head_Click);
            // 
            // RMSManualHeadSelection
            // 
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_MSKIP);
            this.Controls.Add(this.button_ARC_36_48);
            this.Controls.Add(this.button_ARC_24_36);
            this.Controls.Add(this.button_RMS_600);
            this.Controls.Add(this.button_RMS_450);
            this.Controls.Add(this.button_RMS_300);
            this.Controls.Add(this.button_Auto);
            this.Controls.Add(this.label_Title);
            this.Name = "RMSManualHeadSelection";
            this.Size = new System.Drawing.Size(633, 415);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Button button_Auto;
        private System.Windows.Forms.Button button_RMS_300;
        private System.Windows.Forms.Button button_RMS_450;
        private System.Windows.Forms.Button button_RMS_600;
        private System.Windows.Forms.Button button_ARC_24_36;
        private System.Windows.Forms.Button button_ARC_36_48;
        private System.Windows.Forms.Button button_MSKIP;
        private System.Windows.Forms.Button button_Cancel;
    }
}
