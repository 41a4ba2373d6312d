/*
 * Provides a container with two equal side panels and a narrow strip between them, plus a designer
 * that lets each panel hold child controls on the design surface. OnResize sets all three panels'
 * bounds from the container's current size. The positions and sizes written in InitializeComponent
 * therefore last only until the first resize. The designer class is attached through the Designer
 * attribute; it registers the panels by name and turns on drag and drop.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static RMS_UI.UI.ThemeControls;
using Label = System.Windows.Forms.Label;
using Panel = System.Windows.Forms.Panel;

namespace RMS_UI
{
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.Designer(typeof(MyUserControlDesigner))]
    public class CustomSplitContainer : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Content serialization makes the designer save each panel's settings and child controls
        /// instead of replacing the panel object.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public System.Windows.Forms.Panel panel1;

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public System.Windows.Forms.Panel panel2;

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public System.Windows.Forms.Panel panel3;

        /// <summary>
        /// Width of panel3, the middle strip; half of it is taken from each side panel.
        /// </summary>
        private int SidePadding = 10;

        public CustomSplitContainer()
        {
            this.InitializeComponent();
        }

        protected override void OnResize(EventArgs e)
        {
            
            // For Width 363: Width/2 is 181 and SidePadding/2 is 5. Panel1 spans 0 to 176, panel3
            // 176 to 186 and panel2 186 to 362, so the odd width leaves the last pixel column
            // uncovered. Every panel takes the full height.
            this.panel1.Top = 0;
            this.panel1.Height = Height;
            this.panel1.Left = 0;
            this.panel1.Width = Width / 2 - SidePadding/2;

            this.panel2.Top = 0;
            this.panel2.Height = Height;
            this.panel2.Width = Width / 2 - SidePadding/2;
            this.panel2.Left = Width / 2 + SidePadding/2;

            this.panel3.Top = 0;
            this.panel3.Height = Height;
            this.panel3.Left = Width / 2 - SidePadding/2;
            this.panel3.Width = SidePadding;
            
            base.OnResize(e);
        }

        private void CustomSplitContainer_Click(object sender, EventArgs e)
        {
            // A click on the container's own surface moves focus into panel1.
            this.panel1.Select();
        }

        private void CustomSplitContainer_ControlAdded(object sender, ControlEventArgs e)
        {

        }

        private void panel1_ControlAdded(object sender, ControlEventArgs e)
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
    
  
        // Disposes designer components when present, then the control and its child panels through
        // the base class.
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();

            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panel1.Location = new System.Drawing.Point(3, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(157, 174);
            this.panel1.TabIndex = 0;
            this.panel1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panel1_ControlAdded);

            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel3.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panel3.Location = new System.Drawing.Point(166, 132);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(169, 174);
            this.panel3.TabIndex = 2;

            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panel2.Location = new System.Drawing.Point(203, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(169, 174);
            this.panel2.TabIndex = 1;
            // 
            // CustomSplitContainer
            // 
            this.AllowDrop = true;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Name = "CustomSplitContainer";
            this.Size = new System.Drawing.Size(363, 256);
            this.Click += new System.EventHandler(this.CustomSplitContainer_Click);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.CustomSplitContainer_ControlAdded);
            this.ResumeLayout(false);

        }
        #endregion
    }

    internal class MyUserControlDesigner : System.Windows.Forms.Design.ParentControlDesigner
    {
        public override void Initialize(System.ComponentModel.IComponent comp)
        {
            // Base initialization runs first. The cast below assumes the component is a
            // CustomSplitContainer, which the Designer attribute on that class provides.
            base.Initialize(comp);

            // Define my user control.
            CustomSplitContainer cntrMain = (CustomSplitContainer)comp;

            // By setting the designer drag drop func. to true, I can use 
            // the this.EnableDragDrop method and do drag-drop in my UserControl.
            this.EnableDragDrop(true);

            // For each sub UserControl of my main UserControl, I need to 
            // call the EnableDesignMode method and register the control
            // so that I can work with it using the Windows Forms designer.
            this.EnableDesignMode(cntrMain.panel1, "Panel1");
            // The second argument is the name under which each panel is exposed in the designer.
            this.EnableDesignMode(cntrMain.panel2, "Panel2");
            this.EnableDesignMode(cntrMain.panel3, "Panel3");

            // Marks the control as visible to accessibility clients while it is on the design
            // surface.
            cntrMain.IsAccessible = true;

            // You also need to set "AllowDrop" is true for drag-drop
            cntrMain.panel1.AllowDrop = true;

        }
    }
}
