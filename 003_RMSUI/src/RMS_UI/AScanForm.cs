using System;
using System.Collections.Generic;
using RMS;

namespace RMS_UI
{
    /// <summary>Child window of the main window: the A-scan window: the ultrasonic signal at the present position, with its gates.</summary>
    public partial class AScanForm : BaseChildForm
    {
        /// <summary>What changed, as the C-scan view tells the A-scan window.</summary>
        public enum ChangeType { Gates, UTSignal }

        public AScanForm()
        {
            InitializeComponent();
            Program.ParentForm.ChildForm_AScanForm = this;
            ConnectToCScan();
        }

        /// <summary>
        /// Follows the A-scan position and the settings changes of the C-scan view, when it is open.
        /// </summary>
        public void ConnectToCScan()
        {
            if (Program.ParentForm.ChildForm_CScanForm == null)
                return;
            DirectXCscan view = Program.ParentForm.ChildForm_CScanForm.drawCscan1.d3devCScan;
            view.Changed -= d3devCScan_Changed;
            view.Changed += d3devCScan_Changed;
            view.Changed_UT -= d3devCScan_Changed_UT;
            view.Changed_UT += d3devCScan_Changed_UT;
        }

        /// <summary>
        /// The C-scan view chose another A-scan: read it from the file it names and show it.
        /// </summary>
        private void d3devCScan_Changed(object sender, EventArgs e, AScanToUse FileToUse)
        {
            DrawAscan1.FileToUse = FileToUse;
            DrawAscan1.AScanAnalysisAndUpdate(true);
        }

        public void d3devCScan_Changed_UT(object sender, EventArgs e, List<string> WhatHasChanged, ChangeType TypeOfChange)
        {
            DrawAscan1.AScanAnalysisAndUpdate(TypeOfChange == ChangeType.UTSignal);
        }

        /// <summary>
        /// Reads the shown A-scan again (after a scan or its settings were loaded).
        /// </summary>
        public void ResetSettings()
        {
            DrawAscan1.AScanAnalysisAndUpdate(true);
        }

        /// <summary>
        /// Draws the gates again from Common.GateList.
        /// </summary>
        public void ResetGateAttributes()
        {
            DrawAscan1.AScanAnalysisAndUpdate(false);
        }

        /// <summary>
        /// The gate in use (the selected one, else the first after the interface gate).
        /// </summary>
        private int GateInUse()
        {
            if (Common.GateList == null || Common.GateList.Length == 0)
                return -1;
            int index = Array.FindIndex(Common.GateList, g => g.Selected);
            return index >= 0 ? index : Math.Min(1, Common.GateList.Length - 1);
        }

        /// <summary>
        /// Takes the peak selection of the gate in use for the analysis.
        /// </summary>
        public void SetupGatePeakSelection()
        {
            int gate = GateInUse();
            if (gate >= 0)
                Common.UT_DynamicPeakSelection = Common.GateList[gate].DynamicPeakSelection;
        }

        /// <summary>
        /// Takes the flank offset of the gate in use for the UT board.
        /// </summary>
        public void SetupGateFlankOffset()
        {
            int gate = GateInUse();
            if (gate >= 0)
                CommonDevices.UTDevice.setFlankErrorFactor = Common.GateList[gate].FlankOffset;
        }

        private void AScanForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (Program.ParentForm.ChildForm_CScanForm != null)
            {
                Program.ParentForm.ChildForm_CScanForm.drawCscan1.d3devCScan.Changed -= d3devCScan_Changed;
                Program.ParentForm.ChildForm_CScanForm.drawCscan1.d3devCScan.Changed_UT -= d3devCScan_Changed_UT;
            }
            if (Program.ParentForm.ChildForm_AScanForm == this)
                Program.ParentForm.ChildForm_AScanForm = null;
        }
    }
}
