namespace RMS_UI.Forms
{
    partial class MessageFormTouchPicture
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
            this.label_Title = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label_Message = new System.Windows.Forms.Label();
            this.panel_Options = new System.Windows.Forms.Panel();
            this.radioButton_SCUT = new System.Windows.Forms.RadioButton();
            this.radioButton_Raster = new System.Windows.Forms.RadioButton();
            this.label_Travel = new System.Windows.Forms.Label();
            this.textBox_Travel = new System.Windows.Forms.TextBox();
            this.label_Unit = new System.Windows.Forms.Label();
            this.button_1 = new System.Windows.Forms.Button();
            this.button_2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel_Options.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Title.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.label_Title.ForeColor = System.Drawing.Color.White;
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(640, 44);
            this.label_Title.TabIndex = 0;
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(220, 52);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 150);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label_Message
            // 
            this.label_Message.Font = new System.Drawing.Font("Arial", 12F);
            this.label_Message.Location = new System.Drawing.Point(12, 208);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(616, 170);
            this.label_Message.TabIndex = 2;
            this.label_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_Options
            // 
            this.panel_Options.Controls.Add(this.radioButton_SCUT);
            this.panel_Options.Controls.Add(this.radioButton_Raster);
            this.panel_Options.Controls.Add(this.label_Travel);
            this.panel_Options.Controls.Add(this.textBox_Travel);
            this.panel_Options.Controls.Add(this.label_Unit);
            this.panel_Options.Location = new System.Drawing.Point(12, 382);
            this.panel_Options.Name = "panel_Options";
            this.panel_Options.Size = new System.Drawing.Size(616, 44);
            this.panel_Options.TabIndex = 3;
            // 
            // radioButton_SCUT
            // 
            this.radioButton_SCUT.Checked = true;
            this.radioButton_SCUT.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_SCUT.Location = new System.Drawing.Point(0, 8);
            this.radioButton_SCUT.Name = "radioButton_SCUT";
            this.radioButton_SCUT.Size = new System.Drawing.Size(150, 28);
            this.radioButton_SCUT.TabIndex = 0;
            this.radioButton_SCUT.TabStop = true;
            this.radioButton_SCUT.Text = "SCUT sweeps";
            // 
            // radioButton_Raster
            // 
            this.radioButton_Raster.Font = new System.Drawing.Font("Arial", 12F);
            this.radioButton_Raster.Location = new System.Drawing.Point(156, 8);
            this.radioButton_Raster.Name = "radioButton_Raster";
            this.radioButton_Raster.Size = new System.Drawing.Size(150, 28);
            this.radioButton_Raster.TabIndex = 1;
            this.radioButton_Raster.Text = "Raster";
            // 
            // label_Travel
            // 
            this.label_Travel.Font = new System.Drawing.Font("Arial", 12F);
            this.label_Travel.Location = new System.Drawing.Point(330, 12);
            this.label_Travel.Name = "label_Travel";
            this.label_Travel.Size = new System.Drawing.Size(130, 24);
            this.label_Travel.TabIndex = 2;
            this.label_Travel.Text = "Travel distance";
            // 
            // textBox_Travel
            // 
            this.textBox_Travel.Font = new System.Drawing.Font("Arial", 12F);
            this.textBox_Travel.Location = new System.Drawing.Point(466, 8);
            this.textBox_Travel.Name = "textBox_Travel";
            this.textBox_Travel.Size = new System.Drawing.Size(90, 26);
            this.textBox_Travel.TabIndex = 3;
            // 
            // label_Unit
            // 
            this.label_Unit.Font = new System.Drawing.Font("Arial", 12F);
            this.label_Unit.Location = new System.Drawing.Point(562, 12);
            this.label_Unit.Name = "label_Unit";
            this.label_Unit.Size = new System.Drawing.Size(50, 24);
            this.label_Unit.TabIndex = 4;
            // 
            // button_1
            // 
            this.button_1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_1.Font = new System.Drawing.Font("Arial", 16F);
            this.button_1.Location = new System.Drawing.Point(160, 434);
            this.button_1.Name = "button_1";
            this.button_1.Size = new System.Drawing.Size(150, 60);
            this.button_1.TabIndex = 4;
            this.button_1.Text = "OK";
            this.button_1.UseVisualStyleBackColor = true;
            this.button_1.Click += new System.EventHandler(this.button_1_Click);
            // 
            // button_2
            // 
            this.button_2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_2.Font = new System.Drawing.Font("Arial", 16F);
            this.button_2.Location = new System.Drawing.Point(330, 434);
            this.button_2.Name = "button_2";
            this.button_2.Size = new System.Drawing.Size(150, 60);
            this.button_2.TabIndex = 5;
            this.button_2.Text = "Cancel";
            this.button_2.UseVisualStyleBackColor = true;
            this.button_2.Click += new System.EventHandler(this.button_2_Click);
            // 
            // MessageFormTouchPicture
            // 
            this.ClientSize = new System.Drawing.Size(640, 506);
            this.ControlBox = false;
            this.Controls.Add(this.button_2);
            this.Controls.Add(this.button_1);
            this.Controls.Add(this.panel_Options);
            this.Controls.Add(this.label_Message);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageFormTouchPicture";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = "MessageFormTouchPicture";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel_Options.ResumeLayout(false);
            this.panel_Options.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.Panel panel_Options;
        private System.Windows.Forms.RadioButton radioButton_SCUT;
        private System.Windows.Forms.RadioButton radioButton_Raster;
        private System.Windows.Forms.Label label_Travel;
        private System.Windows.Forms.TextBox textBox_Travel;
        private System.Windows.Forms.Label label_Unit;
        private System.Windows.Forms.Button button_1;
        private System.Windows.Forms.Button button_2;
    }
}
