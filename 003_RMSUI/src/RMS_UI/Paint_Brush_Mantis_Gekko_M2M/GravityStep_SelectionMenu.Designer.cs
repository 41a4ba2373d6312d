namespace RMS_UI.Paint_Brush_Mantis_Gekko_M2M
{
    partial class GravityStep_SelectionMenu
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
            this.label_Direction = new System.Windows.Forms.Label();
            this.button_Horizontal = new System.Windows.Forms.Button();
            this.button_Vertical = new System.Windows.Forms.Button();
            this.button_Help = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Title.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(296, 36);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "Scan Orientation";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Direction
            // 
            this.label_Direction.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Direction.Font = new System.Drawing.Font("Arial", 12F);
            this.label_Direction.Location = new System.Drawing.Point(0, 36);
            this.label_Direction.Name = "label_Direction";
            this.label_Direction.Size = new System.Drawing.Size(296, 50);
            this.label_Direction.TabIndex = 1;
            this.label_Direction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_Horizontal
            // 
            this.button_Horizontal.Font = new System.Drawing.Font("Arial", 12F);
            this.button_Horizontal.Location = new System.Drawing.Point(8, 96);
            this.button_Horizontal.Name = "button_Horizontal";
            this.button_Horizontal.Size = new System.Drawing.Size(136, 60);
            this.button_Horizontal.TabIndex = 2;
            this.button_Horizontal.Text = "Horizontal";
            this.button_Horizontal.UseVisualStyleBackColor = true;
            this.button_Horizontal.Click += new System.EventHandler(this.button_Horizontal_Click);
            // 
            // button_Vertical
            // 
            this.button_Vertical.Font = new System.Drawing.Font("Arial", 12F);
            this.button_Vertical.Location = new System.Drawing.Point(152, 96);
            this.button_Vertical.Name = "button_Vertical";
            this.button_Vertical.Size = new System.Drawing.Size(136, 60);
            this.button_Vertical.TabIndex = 3;
            this.button_Vertical.Text = "Vertical (gravity step)";
            this.button_Vertical.UseVisualStyleBackColor = true;
            this.button_Vertical.Click += new System.EventHandler(this.button_Vertical_Click);
            // 
            // button_Help
            // 
            this.button_Help.Font = new System.Drawing.Font("Arial", 12F);
            this.button_Help.Location = new System.Drawing.Point(98, 164);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(100, 40);
            this.button_Help.TabIndex = 4;
            this.button_Help.Text = "Help";
            this.button_Help.UseVisualStyleBackColor = true;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // GravityStep_SelectionMenu
            // 
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.button_Vertical);
            this.Controls.Add(this.button_Horizontal);
            this.Controls.Add(this.label_Direction);
            this.Controls.Add(this.label_Title);
            this.Name = "GravityStep_SelectionMenu";
            this.Size = new System.Drawing.Size(296, 215);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_Direction;
        private System.Windows.Forms.Button button_Horizontal;
        private System.Windows.Forms.Button button_Vertical;
        private System.Windows.Forms.Button button_Help;
    }
}
