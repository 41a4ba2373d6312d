namespace RMS_UI.Forms
{
    partial class JoystickFloatingForm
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Joystick = new System.Windows.Forms.TabPage();
            this.joystickPanel1 = new RMS.joystickPanel();
            this.tabPage_Nudge = new System.Windows.Forms.TabPage();
            this.button_Nudge_Left_Forward = new System.Windows.Forms.Button();
            this.button_Nudge_Left_Backward = new System.Windows.Forms.Button();
            this.button_Nudge_Right_Forward = new System.Windows.Forms.Button();
            this.button_Nudge_Right_Backward = new System.Windows.Forms.Button();
            this.button_Back = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage_Joystick.SuspendLayout();
            this.tabPage_Nudge.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Joystick);
            this.tabControl1.Controls.Add(this.tabPage_Nudge);
            this.tabControl1.Font = new System.Drawing.Font("Arial", 14F);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(346, 260);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Joystick
            // 
            this.tabPage_Joystick.Controls.Add(this.joystickPanel1);
            this.tabPage_Joystick.Location = new System.Drawing.Point(4, 31);
            this.tabPage_Joystick.Name = "tabPage_Joystick";
            this.tabPage_Joystick.Size = new System.Drawing.Size(338, 225);
            this.tabPage_Joystick.TabIndex = 0;
            this.tabPage_Joystick.Text = "Joystick";
            // 
            // joystickPanel1
            // 
            this.joystickPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.joystickPanel1.Name = "joystickPanel1";
            this.joystickPanel1.TabIndex = 0;
            this.joystickPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.joystickPanel1_MouseDown);
            this.joystickPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.joystickPanel1_MouseDown);
            this.joystickPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.joystickPanel1_MouseUp);
            // 
            // tabPage_Nudge
            // 
            this.tabPage_Nudge.Controls.Add(this.button_Nudge_Left_Forward);
            this.tabPage_Nudge.Controls.Add(this.button_Nudge_Left_Backward);
            this.tabPage_Nudge.Controls.Add(this.button_Nudge_Right_Forward);
            this.tabPage_Nudge.Controls.Add(this.button_Nudge_Right_Backward);
            this.tabPage_Nudge.Location = new System.Drawing.Point(4, 31);
            this.tabPage_Nudge.Name = "tabPage_Nudge";
            this.tabPage_Nudge.Size = new System.Drawing.Size(338, 225);
            this.tabPage_Nudge.TabIndex = 1;
            this.tabPage_Nudge.Text = "Nudge";
            // 
            // button_Nudge_Left_Forward
            // 
            this.button_Nudge_Left_Forward.Font = new System.Drawing.Font("Arial", 14F);
            this.button_Nudge_Left_Forward.Location = new System.Drawing.Point(10, 10);
            this.button_Nudge_Left_Forward.Name = "button_Nudge_Left_Forward";
            this.button_Nudge_Left_Forward.Size = new System.Drawing.Size(150, 90);
            this.button_Nudge_Left_Forward.TabIndex = 0;
            this.button_Nudge_Left_Forward.Text = "Left ▲";
            this.button_Nudge_Left_Forward.UseVisualStyleBackColor = true;
            this.button_Nudge_Left_Forward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Nudge_Left_Forward_MouseDown);
            this.button_Nudge_Left_Forward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_Nudge_Stop);
            this.button_Nudge_Left_Forward.MouseLeave += new System.EventHandler(this.button_Nudge_Stop);
            // 
            // button_Nudge_Left_Backward
            // 
            this.button_Nudge_Left_Backward.Font = new System.Drawing.Font("Arial", 14F);
            this.button_Nudge_Left_Backward.Location = new System.Drawing.Point(10, 110);
            this.button_Nudge_Left_Backward.Name = "button_Nudge_Left_Backward";
            this.button_Nudge_Left_Backward.Size = new System.Drawing.Size(150, 90);
            this.button_Nudge_Left_Backward.TabIndex = 1;
            this.button_Nudge_Left_Backward.Text = "Left ▼";
            this.button_Nudge_Left_Backward.UseVisualStyleBackColor = true;
            this.button_Nudge_Left_Backward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Nudge_Left_Backward_MouseDown);
            this.button_Nudge_Left_Backward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_Nudge_Stop);
            this.button_Nudge_Left_Backward.MouseLeave += new System.EventHandler(this.button_Nudge_Stop);
            // 
            // button_Nudge_Right_Forward
            // 
            this.button_Nudge_Right_Forward.Font = new System.Drawing.Font("Arial", 14F);
            this.button_Nudge_Right_Forward.Location = new System.Drawing.Point(170, 10);
            this.button_Nudge_Right_Forward.Name = "button_Nudge_Right_Forward";
            this.button_Nudge_Right_Forward.Size = new System.Drawing.Size(150, 90);
            this.button_Nudge_Right_Forward.TabIndex = 2;
            this.button_Nudge_Right_Forward.Text = "Right ▲";
            this.button_Nudge_Right_Forward.UseVisualStyleBackColor = true;
            this.button_Nudge_Right_Forward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Nudge_Right_Forward_MouseDown);
            this.button_Nudge_Right_Forward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_Nudge_Stop);
            this.button_Nudge_Right_Forward.MouseLeave += new System.EventHandler(this.button_Nudge_Stop);
            // 
            // button_Nudge_Right_Backward
            // 
            this.button_Nudge_Right_Backward.Font = new System.Drawing.Font("Arial", 14F);
            this.button_Nudge_Right_Backward.Location = new System.Drawing.Point(170, 110);
            this.button_Nudge_Right_Backward.Name = "button_Nudge_Right_Backward";
            this.button_Nudge_Right_Backward.Size = new System.Drawing.Size(150, 90);
            this.button_Nudge_Right_Backward.TabIndex = 3;
            this.button_Nudge_Right_Backward.Text = "Right ▼";
            this.button_Nudge_Right_Backward.UseVisualStyleBackColor = true;
            this.button_Nudge_Right_Backward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Nudge_Right_Backward_MouseDown);
            this.button_Nudge_Right_Backward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_Nudge_Stop);
            this.button_Nudge_Right_Backward.MouseLeave += new System.EventHandler(this.button_Nudge_Stop);
            // 
            // button_Back
            // 
            this.button_Back.Font = new System.Drawing.Font("Arial", 14F);
            this.button_Back.Location = new System.Drawing.Point(6, 272);
            this.button_Back.Name = "button_Back";
            this.button_Back.Size = new System.Drawing.Size(346, 50);
            this.button_Back.TabIndex = 1;
            this.button_Back.Text = "Back to main window";
            this.button_Back.UseVisualStyleBackColor = true;
            this.button_Back.Click += new System.EventHandler(this.button_Back_Click);
            // 
            // JoystickFloatingForm
            // 
            this.ClientSize = new System.Drawing.Size(358, 328);
            this.Controls.Add(this.button_Back);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "JoystickFloatingForm";
            this.ShowInTaskbar = false;
            this.Text = "Control Panel";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JoystickFloatingForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Joystick.ResumeLayout(false);
            this.tabPage_Nudge.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Joystick;
        public RMS.joystickPanel joystickPanel1;
        private System.Windows.Forms.TabPage tabPage_Nudge;
        private System.Windows.Forms.Button button_Nudge_Left_Forward;
        private System.Windows.Forms.Button button_Nudge_Left_Backward;
        private System.Windows.Forms.Button button_Nudge_Right_Forward;
        private System.Windows.Forms.Button button_Nudge_Right_Backward;
        private System.Windows.Forms.Button button_Back;
    }
}
