namespace RMS_UI
{
    partial class BaseChildForm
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.Button_Close_Form = new System.Windows.Forms.Button();
            this.button_maximize = new System.Windows.Forms.Button();
            this.BorderBottomRight = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(300, 200);
            // 
            // label_Title
            // 
            this.label_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(87)))), ((int)(((byte)(88)))));
            this.label_Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_Title.ForeColor = System.Drawing.Color.White;
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label_Title.Size = new System.Drawing.Size(300, 30);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "Title";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Title_MouseDown);
            this.label_Title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Title_MouseMove);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(87)))), ((int)(((byte)(88)))));
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(294, 26);
            this.panel1.TabIndex = 1;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Title_MouseDown);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Title_MouseMove);
            // 
            // Button_Close_Form
            // 
            this.Button_Close_Form.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Close_Form.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(87)))), ((int)(((byte)(88)))));
            this.Button_Close_Form.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_Close_Form.ForeColor = System.Drawing.Color.White;
            this.Button_Close_Form.Location = new System.Drawing.Point(273, 5);
            this.Button_Close_Form.Name = "Button_Close_Form";
            this.Button_Close_Form.Size = new System.Drawing.Size(22, 20);
            this.Button_Close_Form.TabIndex = 2;
            this.Button_Close_Form.Text = "X";
            this.Button_Close_Form.UseVisualStyleBackColor = false;
            this.Button_Close_Form.Click += new System.EventHandler(this.Button_Close_Form_Click);
            // 
            // button_maximize
            // 
            this.button_maximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_maximize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(87)))), ((int)(((byte)(88)))));
            this.button_maximize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_maximize.ForeColor = System.Drawing.Color.White;
            this.button_maximize.Location = new System.Drawing.Point(248, 5);
            this.button_maximize.Name = "button_maximize";
            this.button_maximize.Size = new System.Drawing.Size(22, 20);
            this.button_maximize.TabIndex = 3;
            this.button_maximize.Text = "□";
            this.button_maximize.UseVisualStyleBackColor = false;
            this.button_maximize.Click += new System.EventHandler(this.button_maximize_Click);
            // 
            // BorderBottomRight
            // 
            this.BorderBottomRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BorderBottomRight.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.BorderBottomRight.Location = new System.Drawing.Point(288, 188);
            this.BorderBottomRight.Name = "BorderBottomRight";
            this.BorderBottomRight.Size = new System.Drawing.Size(12, 12);
            this.BorderBottomRight.TabIndex = 4;
            this.BorderBottomRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BorderBottomRight_MouseMove);
            // 
            // BaseChildForm
            // 
            this.Controls.Add(this.button_maximize);
            this.Controls.Add(this.Button_Close_Form);
            this.Controls.Add(this.BorderBottomRight);
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BaseChildForm";
            this.Text = "BaseChildForm";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Label label_Title;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button Button_Close_Form;
        public System.Windows.Forms.Button button_maximize;
        public System.Windows.Forms.Panel BorderBottomRight;
    }
}
