namespace RMS_UI.NumPad
{
    partial class NumPad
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

        private void InitializeComponent()
        {
            this.label_Title = new System.Windows.Forms.Label();
            this.label_Context = new System.Windows.Forms.Label();
            this.textBox_Number = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel_Keys = new System.Windows.Forms.TableLayoutPanel();
            this.button_Enter = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label_Title.Location = new System.Drawing.Point(8, 8);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(200, 24);
            // 
            // label_Context
            // 
            this.label_Context.Location = new System.Drawing.Point(8, 34);
            this.label_Context.Name = "label_Context";
            this.label_Context.Size = new System.Drawing.Size(244, 20);
            // 
            // textBox_Number
            // 
            this.textBox_Number.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.textBox_Number.Location = new System.Drawing.Point(8, 58);
            this.textBox_Number.Name = "textBox_Number";
            this.textBox_Number.ReadOnly = true;
            this.textBox_Number.Size = new System.Drawing.Size(244, 32);
            this.textBox_Number.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tableLayoutPanel_Keys
            // 
            this.tableLayoutPanel_Keys.ColumnCount = 3;
            this.tableLayoutPanel_Keys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel_Keys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel_Keys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel_Keys.Location = new System.Drawing.Point(8, 96);
            this.tableLayoutPanel_Keys.Name = "tableLayoutPanel_Keys";
            this.tableLayoutPanel_Keys.RowCount = 4;
            this.tableLayoutPanel_Keys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_Keys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_Keys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_Keys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_Keys.Size = new System.Drawing.Size(244, 220);
            // 
            // button_Enter
            // 
            this.button_Enter.Location = new System.Drawing.Point(8, 322);
            this.button_Enter.Name = "button_Enter";
            this.button_Enter.Size = new System.Drawing.Size(244, 44);
            this.button_Enter.Text = "Enter";
            this.button_Enter.Click += new System.EventHandler(this.button_Enter_Click);
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(212, 6);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(40, 28);
            this.button_Close.Text = "X";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // NumPad
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.label_Context);
            this.Controls.Add(this.textBox_Number);
            this.Controls.Add(this.tableLayoutPanel_Keys);
            this.Controls.Add(this.button_Enter);
            this.Controls.Add(this.button_Close);
            this.Name = "NumPad";
            this.Size = new System.Drawing.Size(262, 376);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_Context;
        private System.Windows.Forms.TextBox textBox_Number;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Keys;
        private System.Windows.Forms.Button button_Enter;
        private System.Windows.Forms.Button button_Close;
    }
}
