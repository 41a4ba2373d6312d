namespace RMS_UI
{
    partial class JoystickControlForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.Font = new System.Drawing.Font("Arial", 12F);
            this.checkBox1.Location = new System.Drawing.Point(16, 48);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(260, 30);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "Use the external joystick";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(300, 30);
            this.label_Title.Text = "Joystick Control";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(294, 26);
            // 
            // JoystickControlForm
            // 
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.checkBox1);
            this.Name = "JoystickControlForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "Joystick Control";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.CheckBox checkBox1;
    }
}
