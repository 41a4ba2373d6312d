namespace RMS_UI.Forms
{
    partial class ScanInformationForm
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
            this.button_OK = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.TextBox();
            this.button_cancel = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(613, 30);
            // 
            // Button_Close_Form
            // 
            this.Button_Close_Form.Location = new System.Drawing.Point(592, 9);
            this.Button_Close_Form.Visible = false;
            // 
            // button_maximize
            // 
            this.button_maximize.Location = new System.Drawing.Point(565, 9);
            this.button_maximize.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(606, 26);
            // 
            // BorderBottomRight
            // 
            this.BorderBottomRight.Location = new System.Drawing.Point(599, 223);
            this.BorderBottomRight.Visible = false;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(234, 206);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(78, 23);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(6, 33);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(605, 167);
            this.panel2.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Multiline = true;
            this.label1.Name = "label1";
            this.label1.ReadOnly = true;
            this.label1.Size = new System.Drawing.Size(603, 165);
            this.label1.TabIndex = 0;
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_cancel.Location = new System.Drawing.Point(347, 206);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(78, 23);
            this.button_cancel.TabIndex = 10;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Visible = false;
            this.button_cancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // ScanInformationForm
            // 
            this.BorderWidth = 2;
            this.ClientSize = new System.Drawing.Size(619, 241);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.button_OK);
            this.Name = "ScanInformationForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Controls.SetChildIndex(this.button_OK, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.label_Title, 0);
            this.Controls.SetChildIndex(this.BorderBottomRight, 0);
            this.Controls.SetChildIndex(this.Button_Close_Form, 0);
            this.Controls.SetChildIndex(this.button_maximize, 0);
            this.Controls.SetChildIndex(this.button_cancel, 0);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Button button_cancel;
        public System.Windows.Forms.TextBox label1;
    }
}
