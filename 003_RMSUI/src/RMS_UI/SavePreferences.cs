/*
 * Stores the layout of MDI child windows, one row per window name holding its visibility and
 * position and size ratios. The rows live in a Window_States table saved to
 * ApplicationState.config. SaveWindowState creates the table on first use, replaces any row with
 * the same name and rewrites the file. LoadWindowState looks the name up, opens the form through
 * the MDI parent when none is given, and applies the stored ratios and visibility. When there is
 * no row, it shows and activates the form with the ratios it already has. A Win32 SendMessage
 * import lets a given child be brought to the front with WM_MDINEXT.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RMS_UI
{
    public class SavePreferences : SaveData
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)] [System.Security.SuppressUnmanagedCodeSecurity]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        public const Int32 WM_MDINEXT = 0x0224;
	  
	  /// <summary>
	  /// Does nothing if the child is already active or is not in the MdiClient's controls.
	  /// Otherwise it sends WM_MDINEXT with the control before the child in that collection, and
	  /// lParam 0 asks for the window after it. For index 0 it passes the child itself with lParam
	  /// 1, which asks for the previous one. Example: a child at index 2 sends control 1 with
	  /// lParam 0.
	  /// </summary>
	  public void ActivateMdiChild(ref MDIParent1 ParentMDIForm, Form childToActivate)
	  {
		    if (ParentMDIForm.ActiveMdiChild != childToActivate)
            {
                MdiClient mdiClient = GetMDIClient(ref ParentMDIForm);
                int iChildCount = ParentMDIForm.MdiChildren.Length;
                Control nextControl = null;

                int activeChildIndex = mdiClient.Controls.IndexOf(childToActivate);

                if (activeChildIndex < 0)
                    return;

                if (activeChildIndex == 0)
                    nextControl = mdiClient.Controls[0];
                else
                    nextControl = mdiClient.Controls[activeChildIndex - 1];

                int previous;
                if (activeChildIndex != 0)
                    previous = 0;
                else
                    previous = 1;
                var next = new IntPtr(previous);
                SendMessage(mdiClient.Handle, WM_MDINEXT, nextControl.Handle, next);
            }
	  }
        /// <summary> Retrieves parent mdi client form
        /// </summary>
        public MdiClient GetMDIClient(ref MDIParent1 ParentMDIForm)
        {
            // A form that is not an MDI container has no MdiClient among its controls, so this
            // throws.
            foreach (Control ctrl in ParentMDIForm.Controls)
            {
                if (ctrl is MdiClient)
                    return (MdiClient)ctrl;
            }
            throw new InvalidOperationException("No MDIClient !!!");
        }

        /// <summary>
        /// Row is set by LoadWindowState to the matching row, or to null when there is no match.
        /// RowTemp and RowLoop are that method's loop state.
        /// </summary>
        System.Data.DataRow Row;
        System.Data.DataRow RowTemp;

    
        int RowLoop;

        /// <summary>
        /// The file name is relative, so it resolves against the current working directory. Columns
        /// are not added here, only by InitializeDataset.
        /// </summary>
        public SavePreferences()
            : base()
        {
            TableName = "Window_States";
            DataSetName = "Application_Preferences";
            FileName = "ApplicationState.config";
            FileName = "ApplicationState.config";
            Data_Set = new DataSet(DataSetName);
            Data_Table = new DataTable(TableName);
        }
        /// <summary>
        /// Call this once per Data_Table, because adding the same column names again throws. The
        /// set gets a new empty table named TableName, not Data_Table itself. AddRow later swaps
        /// Data_Table in by removing that same-named placeholder. The file is written at once.
        /// </summary>
        public void InitializeDataset()
        {
            Data_Set.Reset();
            Data_Table.Columns.Add("WindowID");
            Data_Table.Columns.Add("Visible");
            Data_Table.Columns.Add("LeftPosition_Ratio");
            Data_Table.Columns.Add("TopPosition_Ratio");
            Data_Table.Columns.Add("Width_Ratio");
            Data_Table.Columns.Add("Height_Ratio");
            Data_Set.Tables.Add(TableName);    
            Data_Set.WriteXml(FileName);
            IsDatasetInitialized = true;

        }
        /// <summary>
        /// Any failure is swallowed, so saving never throws to the caller. Columns added by name
        /// alone are string columns, so the ratios and the Visible flag are stored as text, and
        /// loading converts them back.
        /// </summary>
        public void SaveWindowState(BaseChildForm Form, CommonWindows.WindowAttributes Attrib)
        {
            try
            {
                if (IsDatasetInitialized == false)
                {
                    InitializeDataset();
                }
                System.Data.DataRow WindowRow = Data_Table.NewRow();
                if (Form != null)
                {
                    WindowRow["WindowID"] = Attrib.Name;
                    WindowRow["LeftPosition_Ratio"] = Form.WindowRatio.LeftRatio;
                    WindowRow["TopPosition_Ratio"] = Form.WindowRatio.TopRatio;
                    WindowRow["Width_Ratio"] = Form.WindowRatio.WidthRatio;
                    WindowRow["Height_Ratio"] = Form.WindowRatio.HeightRatio;
                    WindowRow["Visible"] = Attrib.Visible;
                }
                else
                {
                    // A closed window has no form: its row keeps the visibility only, and
                    // LoadWindowState leaves the ratios of the form it opens.
                    WindowRow["Visible"] = Attrib.Visible;
                    WindowRow["WindowID"] = Attrib.Name;

                }
                // The old rows are removed before the new one is added, so each WindowID keeps at
                // most one row.
                this.CheckExistance("WindowID", Attrib.Name, true);
                this.AddRow(WindowRow);
            }
            catch (Exception)
            {
            }
        }
        public BaseChildForm LoadWindowState(ref CommonWindows.WindowAttributes Attrib, BaseChildForm Form, MDIParent1 Parent, bool HideFormOverride)
        {
            try
            {
                Row = null;
                try
                {
                    if (Data_Table.Rows.Count > 0)
                    {

                        // When no row matches, the loop leaves RowLoop equal to Rows.Count. That
                        // is why the bound is checked before taking the row.
                        for (RowLoop = 0; RowLoop < Data_Table.Rows.Count; RowLoop++)
                        {
                            RowTemp = Data_Table.Rows[RowLoop];
                            if (Attrib.Name.ToString() == RowTemp["WindowID"].ToString())
                            {
                                break;
                            }
                        }
                        if (RowLoop < Data_Table.Rows.Count)
                        {
                            Row = Data_Table.Rows[RowLoop];
                        }
                    }
                }
                catch (Exception)
                {
                }
                // With no form given, the parent opens one through OpenForm2, and that form is the
                // one configured and returned.
                if (Form == null)
                {
                    Parent.OpenForm2(Attrib, false, out Form);
                }
                try
                {
                    // Each field is converted in its own try. A bad or empty value skips only that
                    // field and keeps the form's current ratio.
                    if (Row != null)
                    {
                        try
                        {
                            Form.WindowRatio_LeftRatio = Convert.ToDouble(Row["LeftPosition_Ratio"]);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            Form.WindowRatio_TopRatio = Convert.ToDouble(Row["TopPosition_Ratio"]);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            Form.WindowRatio_HeightRatio = Convert.ToDouble(Row["Height_Ratio"]);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            Form.WindowRatio_WidthRatio = Convert.ToDouble(Row["Width_Ratio"]);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            Attrib.Visible = Convert.ToBoolean(Row["Visible"]);

                        }
                        catch (Exception)
                        {
                        }

                        // With HideFormOverride set, the stored ratios and Attrib.Visible are
                        // still read, but the form is neither moved nor shown.
                        if (HideFormOverride == false)
                        {
                            // The form stays invisible while its ratios are applied. DoEvents lets
                            // pending window messages run before Update.
                            if (Attrib.Visible == false)
                            {
                                Form.Visible = false;
                                Form.LoadWindowPositionByRatios();
                                Form.Visible = false;
                                Form.LoadWindowPositionByRatios();     
                                Application.DoEvents();
                                Form.Update();
                            }
                            else
                            {
                                Form.LoadWindowPositionByRatios();
                                Form.LoadWindowPositionByRatios();
                                Form.BringToFront();
                                Attrib.Visible = true;
                                Form.Visible = true;
                                 Application.DoEvents();
                            }
                        }
                    }
                    else
                    {
                        // With no saved row, the form is placed by its current ratios, activated,
                        // brought to the front and marked visible.
                        if (HideFormOverride == false)
                        {
                            Form.LoadWindowPositionByRatios();
                            ActivateMdiChild(ref Parent,Form);
                            Form.SendToBack();
                            Form.Update();
                            Form.Visible = true;
                            Form.LoadWindowPositionByRatios();
                            Form.BringToFront();
                            Attrib.Visible = true;
                            Form.Visible = true;
                             Application.DoEvents();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Errors raised while applying the layout are shown to the user. When there
                    // was no saved row, the form is still activated.
                    String Ex_String = Ex.ToString();
                    MessageBox.Show(Ex_String);
                    if (Row == null)
                    {
                        ActivateMdiChild(ref Parent,Form);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Returns the given form or the one opened above, even when an error was swallowed
            // along the way.
            return Form;

         
        }


    }
}
