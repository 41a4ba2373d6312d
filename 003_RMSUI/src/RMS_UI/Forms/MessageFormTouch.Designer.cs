namespace RMS_UI.Forms
{
    partial class MessageFormTouch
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
            this.label_Message = new System.Windows.Forms.Label();
            this.button_1 = new System.Windows.Forms.Button();
            this.button_2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Title.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.label_Title.ForeColor = System.Drawing.Color.White;
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(520, 44);
            this.label_Title.TabIndex = 0;
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Message
            // 
            this.label_Message.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Message.Font = new System.Drawing.Font("Arial", 14F);
            this.label_Message.Location = new System.Drawing.Point(12, 56);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(496, 130);
            this.label_Message.TabIndex = 1;
            this.label_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_1
            // 
            this.button_1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_1.Font = new System.Drawing.Font("Arial", 16F);
            this.button_1.Location = new System.Drawing.Point(100, 196);
            this.button_1.Name = "button_1";
            this.button_1.Size = new System.Drawing.Size(150, 60);
            this.button_1.TabIndex = 2;
            this.button_1.Text = "OK";
            this.button_1.UseVisualStyleBackColor = true;
            this.button_1.Click += new System.EventHandler(this.button_1_Click);
            // 
            // button_2
            // 
            this.button_2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_2.Font = new System.Drawing.Font("Arial", 16F);
            this.button_2.Location = new System.Drawing.Point(270, 196);
            this.button_2.Name = "button_2";
            this.button_2.Size = new System.Drawing.Size(150, 60);
            this.button_2.TabIndex = 3;
            this.button_2.Text = "Cancel";
            this.button_2.UseVisualStyleBackColor = true;
            this.button_2.Click += new System.EventHandler(this.button_2_Click);
            // 
            // MessageFormTouch
            // 
            this.ClientSize = new System.Drawing.Size(520, 270);
            this.ControlBox = false;
            this.Controls.Add(this.button_2);
            this.Controls.Add(this.button_1);
            this.Controls.Add(this.label_Message);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageFormTouch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = "MessageFormTouch";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.Button button_1;
        private System.Windows.Forms.Button button_2;
    }
}
