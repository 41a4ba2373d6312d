namespace RMS_UI
{
    partial class MinMaxThresholdControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelAdjustLeft = new System.Windows.Forms.Panel();
            this.panelAdjustRight = new System.Windows.Forms.Panel();
            this.panelText = new System.Windows.Forms.Panel();
            this.textBoxMinimum = new System.Windows.Forms.TextBox();
            this.textBoxMaximum = new System.Windows.Forms.TextBox();
            this.labelMaximum = new System.Windows.Forms.Label();
            this.labelMinimum = new System.Windows.Forms.Label();
            this.panelText.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.Red;
            this.panelLeft.Location = new System.Drawing.Point(3, 3);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(35, 28);
            this.panelLeft.TabIndex = 0;
            this.panelLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLeft_Paint);
            // 
            // panelMiddle
            // 
            this.panelMiddle.BackColor = System.Drawing.Color.Chartreuse;
            this.panelMiddle.Location = new System.Drawing.Point(77, 3);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(74, 27);
            this.panelMiddle.TabIndex = 1;
            this.panelMiddle.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMiddle_Paint);
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.Red;
            this.panelRight.Location = new System.Drawing.Point(182, 3);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(74, 27);
            this.panelRight.TabIndex = 2;
            this.panelRight.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRight_Paint);
            // 
            // panelAdjustLeft
            // 
            this.panelAdjustLeft.BackColor = System.Drawing.Color.Black;
            this.panelAdjustLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAdjustLeft.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.panelAdjustLeft.Location = new System.Drawing.Point(44, 3);
            this.panelAdjustLeft.Name = "panelAdjustLeft";
            this.panelAdjustLeft.Size = new System.Drawing.Size(19, 28);
            this.panelAdjustLeft.TabIndex = 3;
            this.panelAdjustLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.panelAdjustLeft_Paint);
            this.panelAdjustLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelAdjustLeft_MouseMove);
            this.panelAdjustLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelAdjustLeft_MouseUp);
            // 
            // panelAdjustRight
            // 
            this.panelAdjustRight.BackColor = System.Drawing.Color.Black;
            this.panelAdjustRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAdjustRight.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.panelAdjustRight.Location = new System.Drawing.Point(157, 3);
            this.panelAdjustRight.Name = "panelAdjustRight";
            this.panelAdjustRight.Size = new System.Drawing.Size(10, 28);
            this.panelAdjustRight.TabIndex = 4;
            this.panelAdjustRight.Paint += new System.Windows.Forms.PaintEventHandler(this.panelAdjustRight_Paint);
            this.panelAdjustRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelAdjustRight_MouseMove);
            this.panelAdjustRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelAdjustRight_MouseUp);
            // 
            // panelText
            // 
            this.panelText.Controls.Add(this.textBoxMinimum);
            this.panelText.Controls.Add(this.textBoxMaximum);
            this.panelText.Controls.Add(this.labelMaximum);
            this.panelText.Controls.Add(this.labelMinimum);
            this.panelText.Location = new System.Drawing.Point(0, 52);
            this.panelText.Name = "panelText";
            this.panelText.Size = new System.Drawing.Size(315, 23);
            this.panelText.TabIndex = 5;
            // 
            // textBoxMinimum
            // 
            this.textBoxMinimum.Location = new System.Drawing.Point(77, 2);
            this.textBoxMinimum.Name = "textBoxMinimum";
            this.textBoxMinimum.Size = new System.Drawing.Size(74, 20);
            this.textBoxMinimum.TabIndex = 7;
            this.textBoxMinimum.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxMinimum_MouseClick);
            this.textBoxMinimum.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            this.textBoxMinimum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxMinimum_KeyUp);
            // 
            // textBoxMaximum
            // 
            this.textBoxMaximum.Location = new System.Drawing.Point(228, 2);
            this.textBoxMaximum.Name = "textBoxMaximum";
            this.textBoxMaximum.Size = new System.Drawing.Size(72, 20);
            this.textBoxMaximum.TabIndex = 6;
            this.textBoxMaximum.Click += new System.EventHandler(this.textBoxMaximum_Click);
            this.textBoxMaximum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxMaximum_KeyUp);
            // 
            // labelMaximum
            // 
            this.labelMaximum.AutoSize = true;
            this.labelMaximum.Location = new System.Drawing.Point(140, 5);
            this.labelMaximum.Name = "labelMaximum";
            this.labelMaximum.Size = new System.Drawing.Size(35, 13);
            this.labelMaximum.TabIndex = 1;
            this.labelMaximum.Text = "label2";
            // 
            // labelMinimum
            // 
            this.labelMinimum.AutoSize = true;
            this.labelMinimum.Location = new System.Drawing.Point(41, 5);
            this.labelMinimum.Name = "labelMinimum";
            this.labelMinimum.Size = new System.Drawing.Size(35, 13);
            this.labelMinimum.TabIndex = 0;
            this.labelMinimum.Text = "label1";
            this.labelMinimum.Click += new System.EventHandler(this.labelMinimum_Click);
            // 
            // MinMaxThresholdControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelText);
            this.Controls.Add(this.panelAdjustRight);
            this.Controls.Add(this.panelAdjustLeft);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.panelLeft);
            this.DoubleBuffered = true;
            this.Name = "MinMaxThresholdControl";
            this.Size = new System.Drawing.Size(315, 75);
            this.panelText.ResumeLayout(false);
            this.panelText.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelMiddle;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panelAdjustLeft;
        private System.Windows.Forms.Panel panelAdjustRight;
        private System.Windows.Forms.Panel panelText;
        private System.Windows.Forms.Label labelMinimum;
        private System.Windows.Forms.Label labelMaximum;
        public System.Windows.Forms.TextBox textBoxMinimum;
        public System.Windows.Forms.TextBox textBoxMaximum;
    }
}
