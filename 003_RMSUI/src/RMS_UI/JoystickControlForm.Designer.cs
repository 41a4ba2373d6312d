namespace RMS_UI
{
    partial class JoystickControlForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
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
            this.Name = "JoystickControlForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "Joystick Control";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
