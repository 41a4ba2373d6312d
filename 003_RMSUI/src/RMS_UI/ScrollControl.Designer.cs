using System;
using System.Windows.Forms;
using System.Drawing;

namespace RMS_UI {
	partial class ScrollControl {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.SurroundingBox = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.TitleText = new System.Windows.Forms.Label();
			this.UnitLabel = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelButton3 = new RMS_UI.PanelButton();
			this.panelButton2 = new RMS_UI.PanelButton();
			this.panelButton1 = new RMS_UI.PanelButton();
			this.textBoxApply1 = new RMS_UI.TextBoxApply();
			this.SurroundingBox.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// SurroundingBox
			// 
			this.SurroundingBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.SurroundingBox.BackColor = System.Drawing.SystemColors.Control;
			this.SurroundingBox.CausesValidation = false;
			this.SurroundingBox.Controls.Add(this.panel1);
			this.SurroundingBox.Controls.Add(this.panelButton3);
			this.SurroundingBox.Controls.Add(this.trackBar1);
			this.SurroundingBox.Controls.Add(this.TitleText);
			this.SurroundingBox.Controls.Add(this.panelButton2);
			this.SurroundingBox.Controls.Add(this.panelButton1);
			this.SurroundingBox.Controls.Add(this.textBoxApply1);
			this.SurroundingBox.Controls.Add(this.UnitLabel);
			this.SurroundingBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SurroundingBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.SurroundingBox.Location = new System.Drawing.Point(2, -2);
			this.SurroundingBox.MaximumSize = new System.Drawing.Size(500, 75);
			this.SurroundingBox.MinimumSize = new System.Drawing.Size(0, 50);
			this.SurroundingBox.Name = "SurroundingBox";
			this.SurroundingBox.Size = new System.Drawing.Size(191, 67);
			this.SurroundingBox.TabIndex = 5;
			this.SurroundingBox.TabStop = false;
			this.SurroundingBox.BackColorChanged += new System.EventHandler(this.TitleBox_BackColorChanged);
			this.SurroundingBox.EnabledChanged += new System.EventHandler(this.TitleBox_EnabledChanged);
			this.SurroundingBox.Enter += new System.EventHandler(this.TitleBox_Enter);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Location = new System.Drawing.Point(9, 14);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(155, 50);
			this.panel1.TabIndex = 13;
			this.panel1.Visible = false;
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.Cursor = System.Windows.Forms.Cursors.Default;
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(154, 48);
			this.textBox1.TabIndex = 0;
			// 
			// trackBar1
			// 
			this.trackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.trackBar1.CausesValidation = false;
			this.trackBar1.Location = new System.Drawing.Point(31, 13);
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(63, 45);
			this.trackBar1.TabIndex = 4;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			this.trackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseUp);
			// 
			// TitleText
			// 
			this.TitleText.AutoEllipsis = true;
			this.TitleText.AutoSize = true;
			this.TitleText.Location = new System.Drawing.Point(6, 0);
			this.TitleText.Name = "TitleText";
			this.TitleText.Size = new System.Drawing.Size(35, 13);
			this.TitleText.TabIndex = 10;
			this.TitleText.Text = "label1";
			// 
			// UnitLabel
			// 
			this.UnitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.UnitLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UnitLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.UnitLabel.Location = new System.Drawing.Point(115, 31);
			this.UnitLabel.Name = "UnitLabel";
			this.UnitLabel.Size = new System.Drawing.Size(73, 30);
			this.UnitLabel.TabIndex = 5;
			this.UnitLabel.Text = "units";
			this.UnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelButton3
			// 
			this.panelButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.panelButton3.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.panelButton3.BackColor = System.Drawing.Color.Transparent;
			this.panelButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panelButton3.CausesValidation = false;
			this.panelButton3.Location = new System.Drawing.Point(165, 13);
			this.panelButton3.Name = "panelButton3";
			this.panelButton3.Size = new System.Drawing.Size(20, 23);
			this.panelButton3.TabIndex = 12;
			this.panelButton3.OnButtonEnter += new RMS_UI.PanelButton.ButtonEnter(this.panelButton3_OnButtonEnter);
			this.panelButton3.OnButtonLeave += new RMS_UI.PanelButton.ButtonLeave(this.panelButton3_OnButtonLeave);
			this.panelButton3.OnButtonHover += new RMS_UI.PanelButton.ButtonHover(this.panelButton3_OnButtonHover);
			this.panelButton3.Load += new System.EventHandler(this.panelButton3_Load);
			this.panelButton3.MouseEnter += new System.EventHandler(this.panelButton3_MouseEnter);
			this.panelButton3.MouseLeave += new System.EventHandler(this.panelButton3_MouseLeave);
			// 
			// panelButton2
			// 
			this.panelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelButton2.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.panelButton2.BackColor = System.Drawing.Color.White;
			this.panelButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panelButton2.CausesValidation = false;
			this.panelButton2.Location = new System.Drawing.Point(86, 13);
			this.panelButton2.Name = "panelButton2";
			this.panelButton2.Size = new System.Drawing.Size(24, 45);
			this.panelButton2.TabIndex = 9;
			this.panelButton2.OnButtonClickEvent += new RMS_UI.PanelButton.ButtonClick(this.panelButton2_OnButtonClickEvent);
			this.panelButton2.OnButtonDownEvent += new RMS_UI.PanelButton.ButtonDown(this.panelButton2_MouseDown);
			this.panelButton2.OnButtonUpEvent += new RMS_UI.PanelButton.ButtonUp(this.panelButton2_MouseUp);
			this.panelButton2.Load += new System.EventHandler(this.panelButton2_Load);
			// 
			// panelButton1
			// 
			this.panelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.panelButton1.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.panelButton1.BackColor = System.Drawing.Color.White;
			this.panelButton1.CausesValidation = false;
			this.panelButton1.Location = new System.Drawing.Point(7, 13);
			this.panelButton1.Name = "panelButton1";
			this.panelButton1.Size = new System.Drawing.Size(24, 45);
			this.panelButton1.TabIndex = 8;
			this.panelButton1.OnButtonClickEvent += new RMS_UI.PanelButton.ButtonClick(this.panelButton1_OnButtonClickEvent);
			this.panelButton1.OnButtonDownEvent += new RMS_UI.PanelButton.ButtonDown(this.panelButton1_MouseDown);
			this.panelButton1.OnButtonUpEvent += new RMS_UI.PanelButton.ButtonUp(this.panelButton1_MouseUp);
			this.panelButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelButton1_MouseClick);
			// 
			// textBoxApply1
			// 
			this.textBoxApply1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxApply1.InitialString = "UNASSIGNED";
			this.textBoxApply1.Location = new System.Drawing.Point(116, 17);
			this.textBoxApply1.Name = "textBoxApply1";
			this.textBoxApply1.ShowRedBeforeEnter = true;
			this.textBoxApply1.Size = new System.Drawing.Size(45, 20);
			this.textBoxApply1.TabIndex = 0;
			this.textBoxApply1.Text = "UNASSIGNED";
			this.textBoxApply1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxApply1_KeyUp);
			// 
			// ScrollControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SurroundingBox);
			this.MaximumSize = new System.Drawing.Size(500, 65);
			this.MinimumSize = new System.Drawing.Size(130, 50);
			this.Name = "ScrollControl";
			this.Size = new System.Drawing.Size(193, 65);
			this.EnabledChanged += new System.EventHandler(this.ScrollControl_EnabledChanged);
			this.Resize += new System.EventHandler(this.ScrollControl_Resize);
			this.SurroundingBox.ResumeLayout(false);
			this.SurroundingBox.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Label UnitLabel;
		private PanelButton panelButton1;
		private PanelButton panelButton2;
		public TextBoxApply textBoxApply1;
		public GroupBox SurroundingBox;
		private Label TitleText;
		public TrackBar trackBar1;
		private PanelButton panelButton3;
		private ToolTip toolTip1;
		private Panel panel1;
		private TextBox textBox1;
	}
}
