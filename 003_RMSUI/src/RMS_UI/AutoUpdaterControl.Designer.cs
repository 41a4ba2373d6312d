namespace RMS_UI
{
    partial class AutoUpdaterControl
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
            this.label_Status = new System.Windows.Forms.Label();
            this.button_Update = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Title.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(520, 44);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "Software Update";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Status
            // 
            this.label_Status.Font = new System.Drawing.Font("Arial", 14F);
            this.label_Status.Location = new System.Drawing.Point(12, 56);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(496, 130);
            this.label_Status.TabIndex = 1;
            this.label_Status.Text = "Checking for updates...";
            this.label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_Update
            // 
            this.button_Update.Enabled = false;
            this.button_Update.Font = new System.Drawing.Font("Arial", 16F);
            this.button_Update.Location = new System.Drawing.Point(100, 196);
            this.button_Update.Name = "button_Update";
            this.button_Update.Size = new System.Drawing.Size(150, 60);
            this.button_Update.TabIndex = 2;
            this.button_Update.Text = "Update";
            this.button_Update.UseVisualStyleBackColor = true;
            this.button_Update.Click += new System.EventHandler(this.button_Update_Click);
            // 
            // button_Close
            // 
            this.button_Close.Font = new System.Drawing.Font("Arial", 16F);
            this.button_Close.Location = new System.Drawing.Point(270, 196);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(150, 60);
            this.button_Close.TabIndex = 3;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // AutoUpdaterControl
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Update);
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.label_Title);
            this.Name = "AutoUpdaterControl";
            this.Size = new System.Drawing.Size(520, 270);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Button button_Update;
        private System.Windows.Forms.Button button_Close;
    }
}
