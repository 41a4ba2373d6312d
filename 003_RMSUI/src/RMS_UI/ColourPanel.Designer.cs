namespace RMS_UI
{
    partial class ColourPanel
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
            this.panelScale = new System.Windows.Forms.Panel();
            this.listBoxZones = new System.Windows.Forms.ListBox();
            this.buttonStartColour = new System.Windows.Forms.Button();
            this.buttonEndColour = new System.Windows.Forms.Button();
            this.buttonAddZone = new System.Windows.Forms.Button();
            this.buttonRemoveZone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelScale
            // 
            this.panelScale.Location = new System.Drawing.Point(6, 6);
            this.panelScale.Size = new System.Drawing.Size(188, 200);
            this.panelScale.Name = "panelScale";
            this.panelScale.Paint += new System.Windows.Forms.PaintEventHandler(this.panelScale_Paint);
            // 
            // listBoxZones
            // 
            this.listBoxZones.Location = new System.Drawing.Point(6, 212);
            this.listBoxZones.Size = new System.Drawing.Size(188, 82);
            this.listBoxZones.Name = "listBoxZones";
            // 
            // buttonStartColour
            // 
            this.buttonStartColour.Location = new System.Drawing.Point(6, 300);
            this.buttonStartColour.Size = new System.Drawing.Size(90, 26);
            this.buttonStartColour.Text = "Start colour";
            this.buttonStartColour.Name = "buttonStartColour";
            this.buttonStartColour.Click += new System.EventHandler(this.buttonStartColour_Click);
            // 
            // buttonEndColour
            // 
            this.buttonEndColour.Location = new System.Drawing.Point(104, 300);
            this.buttonEndColour.Size = new System.Drawing.Size(90, 26);
            this.buttonEndColour.Text = "End colour";
            this.buttonEndColour.Name = "buttonEndColour";
            this.buttonEndColour.Click += new System.EventHandler(this.buttonEndColour_Click);
            // 
            // buttonAddZone
            // 
            this.buttonAddZone.Location = new System.Drawing.Point(6, 332);
            this.buttonAddZone.Size = new System.Drawing.Size(90, 26);
            this.buttonAddZone.Text = "Add zone";
            this.buttonAddZone.Name = "buttonAddZone";
            this.buttonAddZone.Click += new System.EventHandler(this.buttonAddZone_Click);
            // 
            // buttonRemoveZone
            // 
            this.buttonRemoveZone.Location = new System.Drawing.Point(104, 332);
            this.buttonRemoveZone.Size = new System.Drawing.Size(90, 26);
            this.buttonRemoveZone.Text = "Remove zone";
            this.buttonRemoveZone.Name = "buttonRemoveZone";
            this.buttonRemoveZone.Click += new System.EventHandler(this.buttonRemoveZone_Click);
            // 
            // ColourPanel
            // 
            this.Controls.Add(this.panelScale);
            this.Controls.Add(this.listBoxZones);
            this.Controls.Add(this.buttonStartColour);
            this.Controls.Add(this.buttonEndColour);
            this.Controls.Add(this.buttonAddZone);
            this.Controls.Add(this.buttonRemoveZone);
            this.Size = new System.Drawing.Size(200, 390);
            this.Name = "ColourPanel";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelScale;
        private System.Windows.Forms.ListBox listBoxZones;
        private System.Windows.Forms.Button buttonStartColour;
        private System.Windows.Forms.Button buttonEndColour;
        private System.Windows.Forms.Button buttonAddZone;
        private System.Windows.Forms.Button buttonRemoveZone;
    }
}
