namespace RMS_UI
{
    partial class CScanControls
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
            this.labelScanWidth = new System.Windows.Forms.Label();
            this.textBoxScanWidth = new TextBoxApply();
            this.labelScanLength = new System.Windows.Forms.Label();
            this.textBoxScanLength = new TextBoxApply();
            this.labelHorizontalStep = new System.Windows.Forms.Label();
            this.textBoxHorizontalStep = new TextBoxApply();
            this.labelVerticalStep = new System.Windows.Forms.Label();
            this.textBoxVerticalStep = new TextBoxApply();
            this.labelColourMin = new System.Windows.Forms.Label();
            this.textBoxColourMin = new TextBoxApply();
            this.labelColourMax = new System.Windows.Forms.Label();
            this.textBoxColourMax = new TextBoxApply();
            this.labelUnit = new System.Windows.Forms.Label();
            this.labelDirection = new System.Windows.Forms.Label();
            this.comboBoxDirection = new System.Windows.Forms.ComboBox();
            this.labelUnits = new System.Windows.Forms.Label();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.labelAScanSize = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelHead = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelScanWidth
            // 
            this.labelScanWidth.Location = new System.Drawing.Point(6, 38);
            this.labelScanWidth.Size = new System.Drawing.Size(150, 20);
            this.labelScanWidth.Text = "Scan width";
            this.labelScanWidth.Name = "labelScanWidth";
            // 
            // textBoxScanWidth
            // 
            this.textBoxScanWidth.Location = new System.Drawing.Point(160, 34);
            this.textBoxScanWidth.Size = new System.Drawing.Size(90, 22);
            this.textBoxScanWidth.ShowRedBeforeEnter = true;
            this.textBoxScanWidth.Name = "textBoxScanWidth";
            this.textBoxScanWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // labelScanLength
            // 
            this.labelScanLength.Location = new System.Drawing.Point(6, 66);
            this.labelScanLength.Size = new System.Drawing.Size(150, 20);
            this.labelScanLength.Text = "Scan length";
            this.labelScanLength.Name = "labelScanLength";
            // 
            // textBoxScanLength
            // 
            this.textBoxScanLength.Location = new System.Drawing.Point(160, 62);
            this.textBoxScanLength.Size = new System.Drawing.Size(90, 22);
            this.textBoxScanLength.ShowRedBeforeEnter = true;
            this.textBoxScanLength.Name = "textBoxScanLength";
            this.textBoxScanLength.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // labelHorizontalStep
            // 
            this.labelHorizontalStep.Location = new System.Drawing.Point(6, 94);
            this.labelHorizontalStep.Size = new System.Drawing.Size(150, 20);
            this.labelHorizontalStep.Text = "Horizontal step";
            this.labelHorizontalStep.Name = "labelHorizontalStep";
            // 
            // textBoxHorizontalStep
            // 
            this.textBoxHorizontalStep.Location = new System.Drawing.Point(160, 90);
            this.textBoxHorizontalStep.Size = new System.Drawing.Size(90, 22);
            this.textBoxHorizontalStep.ShowRedBeforeEnter = true;
            this.textBoxHorizontalStep.Name = "textBoxHorizontalStep";
            this.textBoxHorizontalStep.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // labelVerticalStep
            // 
            this.labelVerticalStep.Location = new System.Drawing.Point(6, 122);
            this.labelVerticalStep.Size = new System.Drawing.Size(150, 20);
            this.labelVerticalStep.Text = "Vertical step";
            this.labelVerticalStep.Name = "labelVerticalStep";
            // 
            // textBoxVerticalStep
            // 
            this.textBoxVerticalStep.Location = new System.Drawing.Point(160, 118);
            this.textBoxVerticalStep.Size = new System.Drawing.Size(90, 22);
            this.textBoxVerticalStep.ShowRedBeforeEnter = true;
            this.textBoxVerticalStep.Name = "textBoxVerticalStep";
            this.textBoxVerticalStep.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // labelColourMin
            // 
            this.labelColourMin.Location = new System.Drawing.Point(6, 150);
            this.labelColourMin.Size = new System.Drawing.Size(150, 20);
            this.labelColourMin.Text = "Colour scale minimum";
            this.labelColourMin.Name = "labelColourMin";
            // 
            // textBoxColourMin
            // 
            this.textBoxColourMin.Location = new System.Drawing.Point(160, 146);
            this.textBoxColourMin.Size = new System.Drawing.Size(90, 22);
            this.textBoxColourMin.ShowRedBeforeEnter = true;
            this.textBoxColourMin.Name = "textBoxColourMin";
            this.textBoxColourMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // labelColourMax
            // 
            this.labelColourMax.Location = new System.Drawing.Point(6, 178);
            this.labelColourMax.Size = new System.Drawing.Size(150, 20);
            this.labelColourMax.Text = "Colour scale maximum";
            this.labelColourMax.Name = "labelColourMax";
            // 
            // textBoxColourMax
            // 
            this.textBoxColourMax.Location = new System.Drawing.Point(160, 174);
            this.textBoxColourMax.Size = new System.Drawing.Size(90, 22);
            this.textBoxColourMax.ShowRedBeforeEnter = true;
            this.textBoxColourMax.Name = "textBoxColourMax";
            this.textBoxColourMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // labelUnit
            // 
            this.labelUnit.Location = new System.Drawing.Point(6, 8);
            this.labelUnit.Size = new System.Drawing.Size(200, 20);
            this.labelUnit.Name = "labelUnit";
            // 
            // labelDirection
            // 
            this.labelDirection.Location = new System.Drawing.Point(6, 206);
            this.labelDirection.Size = new System.Drawing.Size(150, 20);
            this.labelDirection.Text = "Direction of travel";
            this.labelDirection.Name = "labelDirection";
            // 
            // comboBoxDirection
            // 
            this.comboBoxDirection.Location = new System.Drawing.Point(160, 202);
            this.comboBoxDirection.Size = new System.Drawing.Size(120, 24);
            this.comboBoxDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDirection.Items.AddRange(new object[] {
            "Forwards", "Backwards"});
            this.comboBoxDirection.Name = "comboBoxDirection";
            // 
            // labelUnits
            // 
            this.labelUnits.Location = new System.Drawing.Point(6, 234);
            this.labelUnits.Size = new System.Drawing.Size(150, 20);
            this.labelUnits.Text = "Units";
            this.labelUnits.Name = "labelUnits";
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.Location = new System.Drawing.Point(160, 230);
            this.comboBoxUnits.Size = new System.Drawing.Size(120, 24);
            this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits.Items.AddRange(new object[] {
            "Millimetres", "Inches"});
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnits_SelectedIndexChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(6, 262);
            this.buttonApply.Size = new System.Drawing.Size(90, 28);
            this.buttonApply.Text = "Apply";
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // labelAScanSize
            // 
            this.labelAScanSize.Location = new System.Drawing.Point(104, 268);
            this.labelAScanSize.Size = new System.Drawing.Size(200, 20);
            this.labelAScanSize.Name = "labelAScanSize";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(6, 298);
            this.pictureBox1.Size = new System.Drawing.Size(240, 100);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.Name = "pictureBox1";
            // 
            // labelHead
            // 
            this.labelHead.Location = new System.Drawing.Point(6, 402);
            this.labelHead.Size = new System.Drawing.Size(240, 20);
            this.labelHead.Name = "labelHead";
            // 
            // CScanControls
            // 
            this.Controls.Add(this.labelScanWidth);
            this.Controls.Add(this.textBoxScanWidth);
            this.Controls.Add(this.labelScanLength);
            this.Controls.Add(this.textBoxScanLength);
            this.Controls.Add(this.labelHorizontalStep);
            this.Controls.Add(this.textBoxHorizontalStep);
            this.Controls.Add(this.labelVerticalStep);
            this.Controls.Add(this.textBoxVerticalStep);
            this.Controls.Add(this.labelColourMin);
            this.Controls.Add(this.textBoxColourMin);
            this.Controls.Add(this.labelColourMax);
            this.Controls.Add(this.textBoxColourMax);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.labelDirection);
            this.Controls.Add(this.comboBoxDirection);
            this.Controls.Add(this.labelUnits);
            this.Controls.Add(this.comboBoxUnits);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.labelAScanSize);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelHead);
            this.Size = new System.Drawing.Size(400, 430);
            this.Name = "CScanControls";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelScanWidth;
        private TextBoxApply textBoxScanWidth;
        private System.Windows.Forms.Label labelScanLength;
        private TextBoxApply textBoxScanLength;
        private System.Windows.Forms.Label labelHorizontalStep;
        private TextBoxApply textBoxHorizontalStep;
        private System.Windows.Forms.Label labelVerticalStep;
        private TextBoxApply textBoxVerticalStep;
        private System.Windows.Forms.Label labelColourMin;
        private TextBoxApply textBoxColourMin;
        private System.Windows.Forms.Label labelColourMax;
        private TextBoxApply textBoxColourMax;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.Label labelDirection;
        private System.Windows.Forms.ComboBox comboBoxDirection;
        private System.Windows.Forms.Label labelUnits;
        private System.Windows.Forms.ComboBox comboBoxUnits;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Label labelAScanSize;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelHead;
    }
}
