namespace RMS_UI.Forms
{
    partial class MessageFormTouchCheckList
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
            this.tableLayoutPanel_Items = new System.Windows.Forms.TableLayoutPanel();
            this.label_Question = new System.Windows.Forms.Label();
            this.button_1 = new System.Windows.Forms.Button();
            this.button_2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Title.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.label_Title.ForeColor = System.Drawing.Color.White;
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(720, 44);
            this.label_Title.TabIndex = 0;
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_Items
            // 
            this.tableLayoutPanel_Items.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Items.AutoScroll = true;
            this.tableLayoutPanel_Items.ColumnCount = 3;
            this.tableLayoutPanel_Items.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Items.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel_Items.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel_Items.Location = new System.Drawing.Point(12, 52);
            this.tableLayoutPanel_Items.Name = "tableLayoutPanel_Items";
            this.tableLayoutPanel_Items.Size = new System.Drawing.Size(696, 330);
            this.tableLayoutPanel_Items.TabIndex = 1;
            // 
            // label_Question
            // 
            this.label_Question.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Question.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.label_Question.Location = new System.Drawing.Point(12, 388);
            this.label_Question.Name = "label_Question";
            this.label_Question.Size = new System.Drawing.Size(696, 34);
            this.label_Question.TabIndex = 2;
            this.label_Question.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_1
            // 
            this.button_1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_1.Font = new System.Drawing.Font("Arial", 16F);
            this.button_1.Location = new System.Drawing.Point(200, 428);
            this.button_1.Name = "button_1";
            this.button_1.Size = new System.Drawing.Size(150, 60);
            this.button_1.TabIndex = 3;
            this.button_1.Text = "Yes";
            this.button_1.UseVisualStyleBackColor = true;
            this.button_1.Click += new System.EventHandler(this.button_1_Click);
            // 
            // button_2
            // 
            this.button_2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_2.Font = new System.Drawing.Font("Arial", 16F);
            this.button_2.Location = new System.Drawing.Point(370, 428);
            this.button_2.Name = "button_2";
            this.button_2.Size = new System.Drawing.Size(150, 60);
            this.button_2.TabIndex = 4;
            this.button_2.Text = "No";
            this.button_2.UseVisualStyleBackColor = true;
            this.button_2.Click += new System.EventHandler(this.button_2_Click);
            // 
            // MessageFormTouchCheckList
            // 
            this.ClientSize = new System.Drawing.Size(720, 500);
            this.ControlBox = false;
            this.Controls.Add(this.button_2);
            this.Controls.Add(this.button_1);
            this.Controls.Add(this.label_Question);
            this.Controls.Add(this.tableLayoutPanel_Items);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageFormTouchCheckList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = "MessageFormTouchCheckList";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Items;
        private System.Windows.Forms.Label label_Question;
        private System.Windows.Forms.Button button_1;
        private System.Windows.Forms.Button button_2;
    }
}
