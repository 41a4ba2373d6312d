using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Globalization;

namespace RMS_UI
{
    /// <summary>
    /// Holds the file-name, loop, encoding and timing state for one save, load or export; the
    /// fields persist between calls on the same instance, so values such as NumberOfLayers set by
    /// LoadPreambleOnly are what LoadCScan later reads.
    /// </summary>
    class SaveCScan : SaveData
    {
        /// <summary>
        /// Flat index into the current layer's filtered buffer, computed for each cell in
        /// dataAreaToCSV as column + row × columnsPerRow − 1; being a field, it still holds the
        /// last index visited after the export returns.
        /// </summary>
        private int PtrPosition;
        /// <summary>
        /// Column counter shared by the CSV header and data loops; the header runs from Area.X to
        /// Area.X + Width − 1 and the data from Area.X + 1 to Area.X + Width, and the −1 in the
        /// index formula lines the two up.
        /// </summary>
        private int CSV_XLoop;
        /// <summary>
        /// Row counter for dataAreaToCSV; both ends are inclusive, so an area of height 3 produces
        /// 4 data rows, counted upwards for Backwards scans and downwards otherwise.
        /// </summary>
        private int CSV_YLoop;
        /// <summary>
        /// Layer count read from Total_Number_of_Layers by LoadPreambleOnly and used by LoadCScan
        /// to size the three buffers; version 1 and the default case force it to 1, and versions 7
        /// and 8 replace it from Common.GateList during the data load. SaveCScanSettingsOnly
        /// declares a local with the same name, so saving never changes this field.
        /// </summary>
        private int NumberOfLayers = 1;
        /// <summary>
        /// Cell value for dataAreaToCSV after it has passed through Utilities.DisplayMesurment; the
        /// limits are compared against this converted value, so LowerLimit and UpperLimit must be
        /// given in the same units.
        /// </summary>
        private float ptrValue;
        /// <summary>
        /// Chosen file name without directory or extension; every side-file path is built by
        /// appending a Common extension to it, e.g. pipe1 plus Common.Extension_gates.
        /// </summary>
        private string NewFileName;
        /// <summary>
        /// Directory of the chosen file joined with NewFileName, still without an extension, so
        /// each side-file path below is formed by plain string concatenation with its extension.
        /// </summary>
        private string DestinationFileName;
        /// <summary>
        /// Base64 text produced by dataToString and read by SaveCScanSettingsOnly into the
        /// Scan_data column; it is reset before and after each layer so one layer's text never ends
        /// up in the next row.
        /// </summary>
        private string DataStingConverted = "";
        /// <summary>
        /// Byte buffer that dataToString fills with four bytes per float; it may be enlarged to the
        /// full grid size, leaving the extra bytes zero. LoadCScan uses its own local of the same
        /// name.
        /// </summary>
        private byte[] tempArray;
        /// <summary>
        /// The four bytes BitConverter returns for one float, copied into tempArray in sequence.
        /// </summary>
        private byte[] tempNum;
        /// <summary>
        /// Counter ticks per second from QueryPerformanceFrequency; elapsed seconds are (CPU_Cycle2
        /// − CPU_Cycle1) / CPU_Frequency, e.g. 3,000,000 ticks at 10,000,000 per second log as 0.3.
        /// </summary>
        private long CPU_Frequency;
        /// <summary>
        /// Counter reading at the start of each timed step in LoadCScanState; it is read again
        /// after every logged interval so each log line covers only the step since the previous
        /// reading.
        /// </summary>
        private long CPU_Cycle1;
        private long CPU_Cycle2;
        /// <summary>
        /// Last measured interval in seconds, written to the debug log as text.
        /// </summary>
        private double CPU_Time_Calculation;

        /// <summary>
        /// Reads the high-resolution performance counter into cycles; the callers here ignore the
        /// returned short.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern short QueryPerformanceCounter(ref long cycles);

        /// <summary>
        /// Reads the performance counter's tick rate; LoadCScanState calls it once, before any
        /// interval is divided by it.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern short QueryPerformanceFrequency(ref long cycles);

        /// <summary>
        /// Names the dataset and table but adds no columns; InitializeDataset has to run before
        /// rows are built or XML is read, which the save and load methods arrange through
        /// IsDatasetInitialized.
        /// </summary>
        public SaveCScan()
        {
            TableName = "CScan_Data";
            DataSetName = "CScan_Information_To_save";
            FileName = "";
            FileName = "";
            Data_Set = new DataSet(DataSetName);
            Data_Table = new DataTable(TableName);		//create a data table
        }

        /// <summary>
        /// Rebuilds Data_Set and Data_Table from scratch and defines every column the save writes
        /// and the loader reads. Columns are added by name only, so each one holds strings:
        /// SaveVersion 8 is stored as "8" and the loader converts it back. The column names are
        /// also the XML element names, so renaming one stops files written under the old name from
        /// loading that field.
        /// </summary>
        public void InitializeDataset()
        {
            Data_Set = new DataSet(DataSetName);
            Data_Table = new DataTable(TableName);		// create a data table

            // Reset on the newly created set leaves it empty; the column definitions below go on
            // Data_Table, not on the set.
            Data_Set.Reset();
            // ScanName receives the saved file name with its extension; the loader copies it into
            // Common.CScanProjectName.
            Data_Table.Columns.Add("ScanName");
            Data_Table.Columns.Add("SaveVersion");

            // Grid size and spacing; the loader divides width by Scan_SaveEveryPosition and height
            // by Scan_Verical_Increment to get columns and rows, so these values must stay
            // consistent with the length of the saved data.
            Data_Table.Columns.Add("Scan_Width");
            Data_Table.Columns.Add("Scan_Height");
            Data_Table.Columns.Add("Scan_Verical_Increment");
            Data_Table.Columns.Add("Scan_Horizontal_Increment");
            Data_Table.Columns.Add("Scan_SaveEveryPosition");

            // Total_Number_of_Layers and Selected_Layer_Number are read back by versions 2 and
            // above of the loader.
            Data_Table.Columns.Add("Layer_Number");
            Data_Table.Columns.Add("Total_Number_of_Layers");
            Data_Table.Columns.Add("Selected_Layer_Number");

            // Direction and the 3D top/bottom layer choices are stored as integers and a boolean
            // and restored together in versions 2 and above.
            Data_Table.Columns.Add("DirectionOfScan");
            Data_Table.Columns.Add("ShowTopAndBottom");
            Data_Table.Columns.Add("CurrentCScanLayer_3D_Top");
            Data_Table.Columns.Add("CurrentCScanLayer_3D_Bottom");
            Data_Table.Columns.Add("CurrentCScanLayer_3D_Bottom_inverse_data");

            // Colour range; the legacy ColourRangeIn_mm column also holds the maximum, which is
            // what versions 3 to 5 read back.
            Data_Table.Columns.Add("ColourRangeIn_mm"); 
            Data_Table.Columns.Add("ColourRangeIn_mm_MAX");
            Data_Table.Columns.Add("ColourRangeIn_mm_MIN");

            Data_Table.Columns.Add("ScanHead");
            // Scan_data holds one layer's float grid as base64 text from dataToString.
            Data_Table.Columns.Add("Scan_data");

            Data_Table.Columns.Add("NumberOfPulses");
            Data_Table.Columns.Add("NumberOfPulsesPerMM");
            Data_Table.Columns.Add("LengthOfScanHeadTotal");

            // Arc and pipe geometry columns are read back by versions 6 and above.
            Data_Table.Columns.Add("Scan_Arc_ScanWidth");
            Data_Table.Columns.Add("Scan_Arc_Scan_Ratio");
            Data_Table.Columns.Add("PipeDiameter");
            Data_Table.Columns.Add("PipeStartScanAngle");
            Data_Table.Columns.Add("PipeScanAngle");

            Data_Table.Columns.Add("CScanWidth_ARC_compensation");

            // Gate name and the "gate - reference gate" text built in SaveCScanSettingsOnly.
            Data_Table.Columns.Add("Name");
            Data_Table.Columns.Add("GateMeasureString");

            // Only version 8 of the loader reads ScanHeadZipCompensation.
            Data_Table.Columns.Add("ScanHeadZipCompensation");

            // Tables.Add with a name creates a separate empty table inside the set; Data_Table
            // itself stays outside Data_Set, and the flag stops later calls from rebuilding either
            // of them.
            Data_Set.Tables.Add(TableName);
            IsDatasetInitialized = true;
        }
        
        /// <summary>
        /// Asks for a CSV path and exports the given area of the current filtered layer; an empty
        /// string from the dialog ends the call without writing anything. The path goes into the
        /// FileName field because dataAreaToCSV reads it from there.
        /// </summary>
        public void SaveAreaToCSV(Rectangle Area, Common.ScanTravelDirection ScanDirection, float LowerLimit, float UpperLimit)
        {
            string tempFile = SaveFileDialogBoxShow(Common.CSVFilenameFilter, "");
            if (tempFile != "")
            {
                FileName = tempFile;
                if (FileName != "")
                {
                    // The delimiter comes from Common.Deliminator here, while dataToCSV always
                    // uses a comma.
                    dataAreaToCSV(Area, ScanDirection, LowerLimit, UpperLimit, Common.Deliminator);
                }
            }
        }

        /// <summary>
        /// Writes a header block (X increment, Y increment, units, blank line), a row of X axis
        /// labels, and then one line per grid row of the current filtered layer, each starting with
        /// its Y label. Cells are addressed as x + y × columns − 1 with columns = (int)(CScanWidth
        /// / CScan_SaveEveryPosition); e.g. width 100 and spacing 0.5 give 200 columns, so x 5 in
        /// row 2 reads index 404. Indices outside the buffer are skipped, values outside
        /// [LowerLimit, UpperLimit] become 0, and the Backwards and other branches convert and
        /// format values differently.
        /// </summary>
        public void dataAreaToCSV(Rectangle Area, Common.ScanTravelDirection ScanDirection, float LowerLimit, float UpperLimit, string Deliminater)
        {
            // Counts the cells written in the current row; the first written cell carries the Y
            // label.
            int Counter = 0;
            DataStingConverted = "";
            string printString;
            
            FileInfo fileInfo = new FileInfo(FileName);
            // A locked existing file stops the export before anything is opened, so the target
            // file stays as it was.
            if (fileInfo.Exists && Utilities.IsFileLocked(fileInfo))
            {
                System.Windows.Forms.MessageBox.Show("'" + Path.GetFileName(FileName) + "' is currently open in another application." + Common.CrLf + "Please close the application and retry or change the name of the filename", "File already open.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // FileMode.Create replaces any existing file of that name as soon as the stream opens.
            StreamWriter w = new StreamWriter(new FileStream(FileName, FileMode.Create));
            // Header block: label, delimiter and value on each line, with the increments passed
            // through DisplayMesurment before being written.
            w.Write("X inc:");
            w.Write(Deliminater);
            // Invariant culture keeps '.' as the decimal separator whatever the system locale, so
            // a comma delimiter never collides with the number format.
            w.Write(((float)Utilities.DisplayMesurment((decimal)Common.CScan_SaveEveryPosition, true, false)).ToString(CultureInfo.InvariantCulture));
            w.Write(Common.CrLf);
            w.Write("Y inc:");
            w.Write(Deliminater);
            w.Write(((float)Utilities.DisplayMesurment((decimal)Common.CScan_VerticalIncrement, true, false)).ToString(CultureInfo.InvariantCulture));
            w.Write(Common.CrLf);
            w.Write("Units:");
            w.Write(Deliminater);
            // Only millimetres and inches write a unit; any other display type leaves the Units
            // cell empty.
            switch (Common.MeasurmentDisplayType)
            {
                case Common.Measurment.Millimeters:
                    w.Write("mm");
                    break;
                case Common.Measurment.Inches:
                    w.Write("inch");
                    break;
            }

            // Two line breaks end the Units line and leave one blank line before the axis labels.
            w.Write(Common.CrLf);
            w.Write(Common.CrLf);
           
                // F3 keeps three decimals, e.g. 12.3456 is written as 12.346; it is used for every
                // axis label and for the values in the non-Backwards branch.
                string fStr = "F3";
                // Backwards scans list rows from Area.Y upwards; every other direction lists them
                // from the top of the area down, so the first data line is the highest Y.
                if (ScanDirection == Common.ScanTravelDirection.Backwards)
                {
                    #region Print Top Row
                    // Header loop; a leading "Axes" cell is written only when the area starts at
                    // column 0, otherwise the line starts with a delimiter, leaving the first cell
                    // empty above the column of Y labels. Each label is x ×
                    // CScan_SaveEveryPosition passed through DisplayMesurment.
                    for (CSV_XLoop = Area.X; CSV_XLoop <= Area.Width + Area.X - 1; CSV_XLoop++)
                    {
                        if (CSV_XLoop == 0)
                        {
                            w.Write("Axes");
                            w.Write(Deliminater);
                            w.Write(Utilities.DisplayMesurment((decimal)CSV_XLoop * (decimal)Common.CScan_SaveEveryPosition, false, false).ToString(fStr, CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            w.Write(Deliminater);
                            w.Write(Utilities.DisplayMesurment((decimal)CSV_XLoop * (decimal)Common.CScan_SaveEveryPosition, false, false).ToString(fStr, CultureInfo.InvariantCulture));
                        }
                    }
                    // Ends the header line so the first data row starts on its own line.
                    w.Write(Common.CrLf);
                    #endregion

                    // Height + 1 rows are written because both ends are inclusive; e.g. Area.Y 10
                    // with height 2 writes rows 10, 11 and 12.
                    for (CSV_YLoop = Area.Y; CSV_YLoop <= Area.Height + Area.Y; CSV_YLoop++)
                    {
                        #region Print Row Data
                        // x starts one past Area.X so that, after the −1 in the index, cells line
                        // up with the header labels for columns Area.X to Area.X + Width − 1.
                        for (CSV_XLoop = Area.X + 1; CSV_XLoop <= Area.Width + Area.X; CSV_XLoop++)
                        {
                            // The column count is truncated to an integer, so a ratio such as 100
                            // / 0.3 uses 333 columns per row.
                            PtrPosition = CSV_XLoop + (CSV_YLoop * (int)(Common.CScanWidth / Common.CScan_SaveEveryPosition)) - 1;
                            // Out-of-range cells are skipped without a delimiter and without
                            // advancing Counter, so the Y label moves to the first cell in the row
                            // that is in range.
                            if (PtrPosition >= 0 && PtrPosition < RMS.AnalyseData.cScanBufferFiltered[Common.CurrentCScanLayer_2D].Length)
                            {
                                if (PtrPosition < RMS.AnalyseData.cScanBufferFiltered[Common.CurrentCScanLayer_2D].Length)
                                {
                                    ptrValue = RMS.AnalyseData.cScanBufferFiltered[Common.CurrentCScanLayer_2D][PtrPosition]; //pull the value at the pointer position
                                    // This branch converts with DisplayMesurment(value, true,
                                    // false) and writes the value unformatted, while the other
                                    // branch passes false as the second argument and uses F3.
                                    ptrValue = (float)Utilities.DisplayMesurment((decimal)ptrValue, true, false);
                                    // In this branch, each row starts with its Y label; a zero
                                    // first cell is left empty, like the other zero cells below.
                                    if (Counter == 0)
                                    {
                                        // Y label is row × CScan_VerticalIncrement before
                                        // conversion, e.g. row 12 with increment 0.5 gives 6 and
                                        // is written 6.000 when DisplayMesurment leaves it
                                        // unchanged.
                                        w.Write(Utilities.DisplayMesurment((decimal)CSV_YLoop * (decimal)Common.CScan_VerticalIncrement, false, false).ToString(fStr, CultureInfo.InvariantCulture));
                                        w.Write(Deliminater);
                                        if (ptrValue != 0)
                                        {
                                            // Both limits are inclusive; a value exactly equal to
                                            // LowerLimit or UpperLimit is written as is.
                                            if (ptrValue >= LowerLimit && ptrValue <= UpperLimit)
                                            {
                                                w.Write(ptrValue.ToString(CultureInfo.InvariantCulture));
                                            }
                                            else
                                            {
                                                w.Write(0);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        w.Write(Deliminater);
                                        if (ptrValue != 0)
                                        {
                                            if (ptrValue >= LowerLimit && ptrValue <= UpperLimit)
                                            {
                                                w.Write(ptrValue.ToString(CultureInfo.InvariantCulture));
                                            }
                                            else
                                            {
                                                w.Write(0);
                                            }
                                        }
                                    }
                                }
                                // Counted only for cells that were in range, so it reflects
                                // written cells rather than loop steps.
                                Counter++;
                            }
                        }
                        w.Write(Common.CrLf);
                        // Reset so the next row begins with its own Y label.
                        Counter = 0;
                        #endregion
                    }
                    // Close flushes the buffered text to disk; GC.Collect then forces a full
                    // collection after the export.
                    w.Close();
                    GC.Collect();
                }
                else
                {
                    #region Print Top Row
                    for (CSV_XLoop = Area.X; CSV_XLoop <= Area.Width + Area.X - 1; CSV_XLoop++)
                    {
                        if (CSV_XLoop == 0)
                        {
                            w.Write("Axes");
                            w.Write(Deliminater);
                            w.Write(Utilities.DisplayMesurment((decimal)CSV_XLoop * (decimal)Common.CScan_SaveEveryPosition, false, false).ToString(fStr, CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            w.Write(Deliminater);
                            w.Write(Utilities.DisplayMesurment((decimal)CSV_XLoop * (decimal)Common.CScan_SaveEveryPosition, false, false).ToString(fStr, CultureInfo.InvariantCulture));
                        }
                    }
                    w.Write(Common.CrLf);
                    #endregion

                    // Non-Backwards scans count rows down from Area.Y + Height to Area.Y, so the
                    // file lists the buffer's rows in reverse order.
                    for (CSV_YLoop = Area.Height + Area.Y; CSV_YLoop >= Area.Y; CSV_YLoop--)
                    {
                        #region Print Row Data
                        for (CSV_XLoop = Area.X + 1; CSV_XLoop <= Area.Width + Area.X; CSV_XLoop++)
                        {
                            PtrPosition = CSV_XLoop + (CSV_YLoop * (int)(Common.CScanWidth / Common.CScan_SaveEveryPosition)) - 1;
                            if (PtrPosition >= 0 && PtrPosition < RMS.AnalyseData.cScanBufferFiltered[Common.CurrentCScanLayer_2D].Length)
                            {
                                if (PtrPosition < RMS.AnalyseData.cScanBufferFiltered[Common.CurrentCScanLayer_2D].Length)
                                {
                                    ptrValue = RMS.AnalyseData.cScanBufferFiltered[Common.CurrentCScanLayer_2D][PtrPosition]; //pull the value at the pointer position
                                    // Converted with false as the second argument and formatted F3
                                    // below; zero values are written like any other, so 0 within
                                    // the limits prints 0.000 instead of an empty cell.
                                    ptrValue = (float)Utilities.DisplayMesurment((decimal)ptrValue, false, false);
                                    if (Counter == 0)
                                    {
                                        // Same Y label rule as the Backwards branch: row ×
                                        // CScan_VerticalIncrement passed through DisplayMesurment
                                        // and formatted F3.
                                        w.Write(Utilities.DisplayMesurment((decimal)CSV_YLoop * (decimal)Common.CScan_VerticalIncrement, false, false).ToString(fStr, CultureInfo.InvariantCulture));
                                        w.Write(Deliminater);
                                        // Values outside the inclusive limits are written as the
                                        // integer 0, without the F3 decimals.
                                        if (ptrValue >= LowerLimit && ptrValue <= UpperLimit)
                                        {
                                            w.Write(ptrValue.ToString(fStr, CultureInfo.InvariantCulture));
                                        }
                                        else
                                        {
                                            w.Write(0);
                                        }
                                    }
                                    else
                                    {
                                        w.Write(Deliminater);
                                        if (ptrValue >= LowerLimit && ptrValue <= UpperLimit)
                                        {
                                            w.Write(ptrValue.ToString(fStr, CultureInfo.InvariantCulture));
                                        }
                                        else
                                        {
                                            w.Write(0);
                                        }
                                    }
                                }

                                Counter++;
                            }
                        }
                        // One line per grid row, even when every cell in it was skipped as out of
                        // range.
                        w.Write(Common.CrLf);
                        Counter = 0;
                        #endregion
                    }
                    w.Close();
                    GC.Collect();
                }
        }

        /// <summary>
        /// Same dialog flow as SaveAreaToCSV, but exports the whole current layer through
        /// dataToCSV.
        /// </summary>
        public void SaveToCSV()
        {
            string tempFile = SaveFileDialogBoxShow(Common.CSVFilenameFilter, "");
            if (tempFile != "")
            {
                FileName = tempFile;
                if (FileName != "")
                {
                    dataToCSV();
                }
            }
        }

        /// <summary>
        /// Writes the current layer of the unfiltered cScanBuffer as comma-separated F3 values,
        /// with no header and no axis labels. A line ends once b reaches CScanWidth /
        /// CScan_SaveEveryPosition; with width 100 and spacing 0.5 that is every 200 values, while
        /// a ratio of 333.33 ends lines after 334 values.
        /// </summary>
        public void dataToCSV()
        {
            string Deliminater = ",";
            DataStingConverted = "";


            string fStr = "F3";
            // FileMode.Create replaces any file at FileName, which SaveToCSV sets before calling.
            StreamWriter w = new StreamWriter(new FileStream(FileName, FileMode.Create));
            // b counts values on the current line; it is reset after each line break and decides
            // whether a comma comes first, so no line starts with one.
            int b = 0;
            // Walks the layer in buffer order, which is row after row, so line breaks fall at row
            // boundaries when the ratio is whole.
            foreach (float point in RMS.AnalyseData.cScanBuffer[Common.CurrentCScanLayer_2D])
            {
                // Every value is written as F3 in the invariant culture.
                if (b != 0)
                    w.Write(Deliminater);
                w.Write(point.ToString(fStr, CultureInfo.InvariantCulture));
                b++;
                // The comparison is against a float quotient, so a row holds the smallest whole
                // count not below it.
                if (b >= Common.CScanWidth /  Common.CScan_SaveEveryPosition)
                {
                    w.Write(Common.CrLf);
                    b = 0;
                }
            }
            // The last line ends without a line break when the value count is not a multiple of
            // the row length.
            w.Close();
        }

        /// <summary>
        /// Saves the scan XML plus its side files: A-scan, reprocessed A-scan, colours, gates, UT
        /// settings and inspection details. All side files share the chosen base name in the chosen
        /// folder. Returns Cancel only when the dialog is cancelled; every other outcome returns
        /// OK, even when individual files failed; each failure is shown.
        /// </summary>
        public DialogResult SaveCScanState(string filename)
        {
            // Records whether the joystick was switched off so the same state can be restored
            // after the save.
            bool JoystickWasEnabled = false;
            string tempFile;
            // The suggested name depends on the project and argument: with no project name the
            // dialog gets only filter and directory, with an empty filename it offers "*" plus the
            // C-scan extension, otherwise filename plus that extension.
            if (Common.CScanProjectName == "")
                tempFile = SaveFileDialogBoxShow(Common.CScanFilenameFilter, Common.DefaultDirectory_ScanResults);
            else if (filename == "")
                tempFile = SaveFileDialogBoxShow(Common.CScanFilenameFilter, Common.DefaultDirectory_ScanResults, "*" + Common.Extension_CScan);
            else
                tempFile = SaveFileDialogBoxShow(Common.CScanFilenameFilter, Common.DefaultDirectory_ScanResults, filename + Common.Extension_CScan);

            // Cancelling returns before PauseAutomaticSave, the joystick or the cursor are
            // touched, so there is nothing to restore.
            if (tempFile == "")
                return DialogResult.Cancel;
            
            // The base name drives every side-file path; an empty one, e.g. a chosen name that is
            // only an extension such as ".rms", skips the whole save but still returns OK.
            NewFileName = Path.GetFileNameWithoutExtension(tempFile);

            // Automatic saving is paused for the whole save and released just before the method
            // returns.
            Common.PauseAutomaticSave = true;

            if (NewFileName != "")
            {
                // The joystick is switched off while saving and JoystickWasEnabled records that,
                // so only a joystick that was on is turned back on afterwards; any exception here
                // is ignored and the save goes on.
                try
                {
                    //disable all joystick functions
                    if (Program.ParentForm.ChildForm_Joystick_Control_Form != null && Common.UseExternalJoystick == true)
                    {
                        JoystickWasEnabled = true;
                        Common.UseExternalJoystick = false;
                        Program.ParentForm.ChildForm_Joystick_Control_Form.DisableJoystick();
                    }
                }
                catch (Exception ee)
                {

                }

                // Wait cursor until the end of the method; it returns to Default next to the
                // PauseAutomaticSave release.
                RMS_Procedures spRMS_Procedures = new RMS_Procedures();

                Program.ParentForm.CursorDelegateParent(Cursors.WaitCursor);

                FileName = tempFile;

                // Progress window for the save; the work runs in this method, so DoEvents is
                // called between steps to let the window repaint.
                ScanDetailsForm ScanDetailsForm = new ScanDetailsForm();
                ScanDetailsForm.TopMost = true;
                ScanDetailsForm.ShowCloseButton = false;
                ScanDetailsForm.ShowMaximizeButton = false;
                ScanDetailsForm.label_Title.Text = "Save progress";
                ScanDetailsForm.StartPosition = FormStartPosition.CenterScreen;
                ScanDetailsForm.progressBar1.MarqueeAnimationSpeed = 1000;
                ScanDetailsForm.progressBar1.Step = 1;
                ScanDetailsForm.button1.Visible = false;
                ScanDetailsForm.RefreshForm();
                ScanDetailsForm.Show();
              
                // The bar runs from 0 to 100 and is advanced by hand at 20, 40, 50, 75 and 99.
                ScanDetailsForm.progressBar1.Maximum = 100;
                ScanDetailsForm.progressBar1.Minimum = 0;
                ScanDetailsForm.progressBar1.Value = 0;
                ScanDetailsForm.label1.Text = "Please wait.... Saving " + FileName;
                try
                {
                    // Waits, pumping the message queue, until Program.SavingInProgress is false,
                    // so this save does not overlap one already running.
                    while (Program.SavingInProgress)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                    
                    // Directory of the chosen file plus its base name; each side file below
                    // appends its own extension to this.
                    DestinationFileName = Path.Combine(Path.GetDirectoryName(tempFile), NewFileName);
                    ScanDetailsForm.progressBar1.Value = 20;
                    ScanDetailsForm.label1.Text = "Please wait.... Saving A-Scan: " + Path.GetFileNameWithoutExtension(FileName) + Common.Extension_AScan;
                    System.Windows.Forms.Application.DoEvents();
                    
                    // Writes the main XML with every layer's data first; the side files follow.
                    SaveCScanSettingsOnly(FileName, true);
                    // The A-scan temp file is copied only if it exists and is not already the
                    // destination, because File.Copy onto its own path throws; overwrite true
                    // replaces an older side file of that name. When a loaded scan is saved under
                    // its own name, LoadCScanState has already pointed the temp path at the
                    // destination, so no copy happens.
                    if (File.Exists(Common.SaveAScanData_TempFile) && DestinationFileName + Common.Extension_AScan != Common.SaveAScanData_TempFile && Common.SaveAScanData_TempFile != DestinationFileName + Common.Extension_AScan)
                    {
                        File.Copy(Common.SaveAScanData_TempFile, DestinationFileName + Common.Extension_AScan, true);
                    }
                    ScanDetailsForm.progressBar1.Value = 40;
                    ScanDetailsForm.label1.Text = "Please wait.... Saving Reprocessed A-Scan: " + Path.GetFileNameWithoutExtension(FileName) + Common.Extension_gates;
                    System.Windows.Forms.Application.DoEvents();
                    // Same rule for the reprocessed A-scan; LoadCScanState sets that path to empty
                    // when no such file exists, File.Exists of an empty string is false, and
                    // nothing is copied.
                    if (File.Exists(Common.SaveAScanReProcessedData_TempFile) && DestinationFileName + Common.Extension_AScan_Processed != Common.SaveAScanReProcessedData_TempFile && Common.SaveAScanReProcessedData_TempFile != DestinationFileName + Common.Extension_AScan_Processed)
                    {
                        File.Copy(Common.SaveAScanReProcessedData_TempFile, DestinationFileName + Common.Extension_AScan_Processed, true);
                    }
                    ScanDetailsForm.progressBar1.Value = 50;
                    ScanDetailsForm.label1.Text = "Please wait.... Saving All other files: " + Path.GetFileNameWithoutExtension(FileName) + Common.Extension_gates;
                    System.Windows.Forms.Application.DoEvents();
                    // AutomaticSave on the parent form runs after the copies and before the
                    // settings files are written.
                    Program.ParentForm.AutomaticSave();
                    SaveAScanSettings SaveScanAScanSettings = new SaveAScanSettings();
                    SaveGateSettings settingsSaveGate = new SaveGateSettings();
                    SaveCScan SaveCScan2 = new SaveCScan();
                    // Each side file has its own try, so a failure is shown in a message box and
                    // the remaining files are still written.
                    try
                    {
                        // Colour settings go to the base name plus Common.Extension_Colour, which
                        // LoadCScanState looks for under the same name.
                        SaveColourSettings sColour = new SaveColourSettings();
                        sColour.Save(DestinationFileName + Common.Extension_Colour);
                    }
                    catch (Exception eee)
                    {
                        System.Windows.Forms.MessageBox.Show(eee.ToString());
                    }
                    try
                    {
                        // Gate settings go to the base name plus Common.Extension_gates;
                        // LoadCScanState loads them before the C-scan data.
                        SaveGateSettings spSaveGate = new SaveGateSettings();
                        spSaveGate.SerializeGateSettings(DestinationFileName + Common.Extension_gates);
                    }
                    catch (Exception eee)
                    {
                        System.Windows.Forms.MessageBox.Show(eee.ToString());
                    }
                    ScanDetailsForm.progressBar1.Value = 75;
                    try
                    {
                        // The UT file is written twice to the same destination: first with
                        // FileName pointing at the temp UT file, then with FileName set to the
                        // destination itself.
                        SaveAScanSettings UTSettings = new SaveAScanSettings();
                        UTSettings.FileName = Common.SaveAScanData_TempFile_UT;
                        UTSettings.SaveAScanSettingsByFilename(DestinationFileName + Common.Extension_UT);
                        UTSettings.FileName = DestinationFileName + Common.Extension_UT;
                        UTSettings.SaveAScanSettingsByFilename(DestinationFileName + Common.Extension_UT);
                    }
                    catch (Exception eee)
                    {
                        System.Windows.Forms.MessageBox.Show(eee.ToString());
                    }
                    try
                    {
                        // Maximum − 1 gives 99 on the 0–100 bar, the last step before the window
                        // closes.
                        ScanDetailsForm.progressBar1.Value = ScanDetailsForm.progressBar1.Maximum - 1;
                        ScanDetailsForm.label1.Text = "Please wait.... Saving: " + Path.GetFileNameWithoutExtension(FileName) + Common.SaveAScanData_TempFile_InspectionDetails;
                        System.Windows.Forms.Application.DoEvents();

                        // Inspection details go to the base name plus
                        // Common.Extension_InspectionDetails.
                        SaveInspectionDetails InspectionDetails = new SaveInspectionDetails();
                        InspectionDetails.SerializeInspectionDetails(DestinationFileName + Common.Extension_InspectionDetails);
                    }
                    catch (Exception eee)
                    {
                        System.Windows.Forms.MessageBox.Show(eee.ToString());
                    }
                }
                catch (Exception ee)
                {
                    System.Windows.Forms.MessageBox.Show(ee.ToString());
                }

                // The progress form is closed and disposed here on both the success and failure
                // paths, because the outer catch shows the error and falls through to this point.
                ScanDetailsForm.Close();
                // Dispose releases the window's handle once it is closed; the form is not used
                // again.
                ScanDetailsForm.Dispose();
                // Invokes the parent form's ParentText1 delegate with the saved path on the form's
                // thread.
                Program.ParentForm.Invoke(Program.ParentForm.ParentText1, tempFile);

                // The chosen folder becomes the default directory for the next save or load
                // dialog.
                FileInfo fileInfo = new FileInfo(tempFile);
                Common.DefaultDirectory_ScanResults = fileInfo.DirectoryName;

                // Re-enables the joystick only if it was on before; both
                // Common.UseExternalJoystick and the control form are restored, and exceptions are
                // ignored.
                try
                {
                    //if function was enabled beforehand, then re-enable it
                    if (JoystickWasEnabled == true && Program.ParentForm.ChildForm_Joystick_Control_Form != null)
                    {
                        Common.UseExternalJoystick = true;
                        Program.ParentForm.ChildForm_Joystick_Control_Form.EnableJoystick();
                    }
                    JoystickWasEnabled = false;
                }
                catch (Exception ee)
                {

                }
            }
            // Reached on every path that was not cancelled, including an empty base name, so
            // automatic saving and the cursor are restored before OK is returned.
            Common.PauseAutomaticSave = false;
            Program.ParentForm.CursorDelegateParent(Cursors.Default);
            return DialogResult.OK;
        }

        /// <summary>
        /// Writes the scan settings and, when saveCscanData is true, each layer's data into the XML
        /// at FileName. It counts the non-null layers in cScanBuffer, builds one row per layer up
        /// to Common.GateList.Length, fills each column from Common, and passes each row to
        /// AddRowOnly before a single WriteRowOnly. The whole body is in one try, so any failure is
        /// shown in a message box and nothing is rethrown.
        /// </summary>
        public void SaveCScanSettingsOnly(string FileName, bool saveCscanData)
        {
            try
            {
                // An empty name writes nothing; otherwise the parameter, which hides the inherited
                // FileName field, is copied into it.
                if (FileName != "")
                {
                    this.FileName = FileName;
                    // Columns are created once per instance; later calls reuse the same table
                    // after clearing its rows.
                    if (!IsDatasetInitialized) InitializeDataset();
                    // The dataset is written to the file before the rows are built.
                    Data_Set.WriteXml(FileName); //Must have a filename

                    // Rows from any earlier save on this instance are removed so the file holds
                    // only the current layers.
                    Data_Table.Clear();

                    // Local count that hides the NumberOfLayers field; a null cScanBuffer throws
                    // on Length and is treated as one layer, so a session with no scan still
                    // writes one row of settings.
                    int NumberOfLayers = 0;
                    try
                    {
                        for (int i = 0; i <  RMS.AnalyseData.cScanBuffer.Length; i++)
                        {
                            // Null entries are not counted, e.g. [a, null, b] gives 2, and rows
                            // are then built for indices 0 and 1.
                            if (RMS.AnalyseData.cScanBuffer[i] != null) NumberOfLayers++;
                        }
                    }
                    catch(Exception EE)
                    {
                        //Most likely no data
                        NumberOfLayers = 1;
                    }

                    for (int i = 0; i <  NumberOfLayers ; i++)
                    {
                        // Rows stop at the gate list length, so a save never has more rows than
                        // Common.GateList has entries.
                        if (i < Common.GateList.Length && NumberOfLayers >= 1)
                        {
                            // NewRow comes from Data_Table, so the row has exactly the columns
                            // InitializeDataset defined.
                            DataRow row = Data_Table.NewRow();

                            row["ScanName"] = Path.GetFileName(FileName);
                            // Version 8 selects the case 8 branches in LoadPreambleOnly and
                            // LoadCScan, so a column added here needs matching reads there.
                            row["SaveVersion"] = 8;

                            // Width and height are stored as they are; the loader reads them back
                            // with Get_Int32.
                            row["Scan_Width"] = Common.CScanWidth;
                            row["Scan_Height"] = Common.CScanLength;


                            if (Common.CScan_SaveEveryPosition < 1)
                            {
                                row["Scan_Horizontal_Increment"] = Common.CScan_SaveEveryPosition;
                                row["Scan_SaveEveryPosition"] = Common.CScan_SaveEveryPosition;
                                row["Scan_Verical_Increment"] = Common.CScan_VerticalIncrement;
                            }
                            else
                            {
                                row["Scan_Horizontal_Increment"] = Common.CScan_SaveEveryPosition;
                                row["Scan_SaveEveryPosition"] = Common.CScan_SaveEveryPosition;
                                row["Scan_Verical_Increment"] = Common.CScan_VerticalIncrement;
                            }

                            if (Common.CScan_VerticalIncrement < 1)
                            {
                                row["Scan_Verical_Increment"] = Common.CScan_VerticalIncrement;
                            }
                            else
                            {
                                row["Scan_Verical_Increment"] = Common.CScan_VerticalIncrement ;
                            }

                            // Stored as count minus one, e.g. three layers give 2;
                            // LoadPreambleOnly reads it back unchanged into NumberOfLayers, and
                            // the version 8 data load takes its layer count from Common.GateList
                            // instead.
                            row["Total_Number_of_Layers"] = NumberOfLayers - 1;
                            // The currently shown 2D layer, restored so the file opens on the same
                            // layer.
                            row["Selected_Layer_Number"] = Common.CurrentCScanLayer_2D;
                            // The direction enum is stored as its integer; the loader maps any
                            // value of 2 or more to Backwards.
                            row["DirectionOfScan"] = (int)Common.DirectionOfTravelCScan_DuringScan;
                            row["ShowTopAndBottom"] = Common.CurrentCScanLayer_3D_ShowTopAndBottom;
                            row["CurrentCScanLayer_3D_Top"] = Common.CurrentCScanLayer_3D_Top;
                            row["CurrentCScanLayer_3D_Bottom"] = Common.CurrentCScanLayer_3D_Bottom;
                            // Enum stored as int so it round-trips through the loader's Get_Int32
                            // and cast.
                            row["CurrentCScanLayer_3D_Bottom_inverse_data"] = (int)Common.CurrentCScanLayer_3D_Bottom_inverse_data;

                            // The legacy ColourRangeIn_mm column receives the maximum, which is
                            // the value versions 3 to 5 read back.
                            row["ColourRangeIn_mm"] = Common.MeasurmentColourMax;
                            // Each optional group has its own try so one failed assignment does
                            // not stop the rest of the row.
                            try
                            {
                                row["ScanHead"] = (int)Common.LengthOfScanHeadScanable;
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                row["NumberOfPulses"] = Common.NumberOfPulses;
                                row["NumberOfPulsesPerMM"] = Common.NumberOfPulsesPerMM;
                                row["LengthOfScanHeadTotal"] = Common.LengthOfScanHeadTotal;
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                // Arc and pipe values are read back only by versions 6 and above.
                                row["Scan_Arc_ScanWidth"] = Common.CScanWidth_ARC_compensation;
                                row["Scan_Arc_Scan_Ratio"] = Common.CScanWidth_ARC_distanceRatio;
                                row["PipeDiameter"] = Common.PipeDiameter;
                                row["PipeStartScanAngle"] = Common.PipeStartScanAngle;
                                row["PipeScanAngle"] = Common.PipeScanAngle;
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                // Colour maximum and minimum are also written to their own
                                // columns, which versions 6 to 8 read.
                                row["ColourRangeIn_mm_MAX"] = Common.MeasurmentColourMax;
                                row["ColourRangeIn_mm_MIN"] = Common.MeasurmentColourMin;
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                // Gate names come from index i + 1 and the measure-from gate
                                // through GateList[i].IndexofGateToMeasureFrom; e.g. row 0 gives
                                // gate 1's name, " - ", and the name of the gate that gate 0
                                // points to. When i + 1 reaches GateList.Length the lookup throws,
                                // Name stays unset and GateMeasureString becomes empty.
                                row["Name"] = Common.GateList[i+1].Name;
                                row["GateMeasureString"] = Common.GateList[i+1].Name + " - " + Common.GateList[Common.GateList[i].IndexofGateToMeasureFrom].Name;
                            }
                            catch (Exception ee)
                            {
                                row["GateMeasureString"] = "";
                            }
                            try
                            {
                                // A failed read stores 0, which is also the loader's fallback for
                                // this column.
                                row["ScanHeadZipCompensation"] = Common.ScanHeadZipCompensation;
                            }
                            catch (Exception ee)
                            {
                                row["ScanHeadZipCompensation"] = 0;
                            }

                            // Data is added only when requested and the layer exists; otherwise
                            // the row carries settings only.
                            if (saveCscanData && RMS.AnalyseData.cScanBuffer != null && RMS.AnalyseData.cScanBuffer[i] != null)
                            {
                                DataStingConverted = "";

                                // Fills DataStingConverted with the layer's base64 text.
                                dataToString(i);

                                if (saveCscanData)
                                {
                                    row["Scan_data"] = DataStingConverted;
                                }
                                else
                                {
                                    row["Scan_data"] = "ABC";
                                }

                                // Cleared at once so the large string is not held beyond its row.
                                DataStingConverted = "";
                            }

                            // AddRowOnly and WriteRowOnly come from SaveData; every row is added
                            // before the single write call.
                            AddRowOnly(row);
                        }
                    }
                    WriteRowOnly();
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.ToString());
            }
        }

        /// <summary>
        /// Snaps a value to the nearest whole number when it is closer than half a unit, using
        /// IEEERemainder(Value, 1), which returns Value minus the nearest integer. e.g. 2.3 gives
        /// 0.3 and becomes 2.0; 2.7 gives −0.3 and becomes 3.0; 2.5 gives 0.5, since ties go to the
        /// even integer 2, and is returned unchanged.
        /// </summary>
        double CheckRemainder(float Value)
        {
            double val =  System.Math.IEEERemainder(Value, 1);
            Value = System.Math.Abs(val) < 0.5 ? Value - (float)val : Value;
            return  Value;
        }

        /// <summary>
        /// Packs one layer's floats into bytes and encodes them as base64 into DataStingConverted.
        /// The byte buffer holds four bytes per float but is enlarged to the full w × h grid when
        /// the layer is shorter, so missing cells are encoded as zero floats. An exception is
        /// reported with a message box and leaves DataStingConverted empty.
        /// </summary>
        public void dataToString(int layer)
        {
            int i = 0;
            double s= 0;
            ToBase64Transform tic = new ToBase64Transform();
            try
            {
                DataStingConverted = "";
                // Four bytes per float, e.g. 20,000 floats need 80,000 bytes.
                tempArray = new byte[RMS.AnalyseData.cScanBuffer[layer].Length * 4];// 4 bytes in a single
                CheckRemainder(Common.CScan_VerticalIncrement);
                        // Grid columns and rows, each rounded down; e.g. width 100 with spacing
                        // 0.5 gives w 200, and length 50 with vertical increment 0.5 gives h 100,
                        // a 20,000-cell grid.
                        int w = (int)System.Math.Floor((double)Common.CScanWidth / (double)Common.CScan_SaveEveryPosition);
                        int h = (int)System.Math.Floor((double)Common.CScanLength / (double)Common.CScan_VerticalIncrement );

                        // A layer of 19,800 floats against that 20,000-cell grid grows the buffer
                        // to 80,000 bytes and the last 800 stay zero; a longer layer keeps its own
                        // size.
                        if (w * h > tempArray.Length / 4d)
                        {
                            tempArray = new byte[w*h*4];
                        }

                        int byteIndex = 0;
                        foreach (float point in RMS.AnalyseData.cScanBuffer[layer])
                        {
                            // BitConverter writes each float in the machine's byte order, four
                            // bytes per value.
                            tempNum = BitConverter.GetBytes(point);
                            foreach (byte x in tempNum)
                            {
                                tempArray[byteIndex] = x;
                                byteIndex++;
                            }
                        }
                        s = System.Math.IEEERemainder(tempArray.Length + 1, tic.InputBlockSize);
                        if (s < 0) s = 0;
                        byte[] outputBytes = new byte[tempArray.Length];
                        int z = tempArray.Length - (int)s * tic.InputBlockSize;
                        for (int j = 0; j < z; j += tic.InputBlockSize)
                        {
                            if (j + tic.InputBlockSize >= z) break;

                            tic.TransformBlock(tempArray, j, tic.InputBlockSize, outputBytes, j);

                            i = j;
                        }
                        // The whole padded byte buffer is encoded, e.g. 80,000 bytes become
                        // 106,668 base64 characters, 26,667 groups of four.
                        DataStingConverted = Convert.ToBase64String(tempArray);
            }
            catch(Exception cc)
            {
                MessageBox.Show("Could not save file " + Common.CrLf+i+Common.CrLf+(tempArray.Length-(int)s*tic.InputBlockSize) +Common.CrLf );
            }
            // A full collection runs after each layer, whether or not encoding succeeded.
            GC.Collect();
        }

        /// <summary>
        /// Clears the C-scan drawing's UT and gate changed flags, then tells the A-scan form
        /// through d3devCScan_Changed_UT with ChangeType.Gates; each step is skipped when its form
        /// is not open. LoadCScanState calls it after several loading stages.
        /// </summary>
        public void EnableSaveButton()
        {
            if (Program.ParentForm.ChildForm_CScanForm != null)
            {
                Program.ParentForm.ChildForm_CScanForm.drawCscan1.d3devCScan.uT_Settings1_has_Changed = false;
                Program.ParentForm.ChildForm_CScanForm.drawCscan1.d3devCScan.Gate_Settings1_has_Changed = false;
            }
            
            if (Program.ParentForm.ChildForm_AScanForm != null)
            {
                Program.ParentForm.ChildForm_AScanForm.d3devCScan_Changed_UT(this, new EventArgs(), null,  AScanForm.ChangeType.Gates);
            }
        }
        
        /// <summary>
        /// Lets the user pick a scan, locates its side files by base name, and loads them in a
        /// fixed order: UT settings, inspection details, gates, then the C-scan itself through
        /// LoadCScan, followed by drawing, analysis and colour settings. DirectX resets are held
        /// off for the whole load, a running joystick is stopped, and a progress window is shown.
        /// Each stage's duration is written to the debug log from the performance counter.
        /// </summary>
        public void LoadCScanState()
        {
            bool JoystickWasEnabled = false;
            //disable 3d form drawing when a file is loaded
            Common.StopResetingDirectXDuringInitialisation = true;
            // Both hold flags are cleared again on the early return for a missing file and at the
            // end of the method.
            Common.StopResetingDirectXDuringInitialisation3D = true;

            // The frequency is read once; the first interval logged covers only the "Loading scan"
            // log call itself.
            QueryPerformanceFrequency(ref CPU_Frequency);
            QueryPerformanceCounter(ref CPU_Cycle1);
            Program.LogDebugLine("Loading scan");
            QueryPerformanceCounter(ref CPU_Cycle2);
            CPU_Time_Calculation = (CPU_Cycle2 - CPU_Cycle1) / (double)CPU_Frequency;
            Program.LogDebugLine(CPU_Time_Calculation.ToString());

            // This interval covers the file dialog.
            QueryPerformanceCounter(ref CPU_Cycle1);
            string tempFile;
            // With a project already named, its file name is offered as the default choice.
            if (Common.CScanProjectName == "")
                tempFile = LoadFileDialogBoxShow(Common.CScanFilenameFilter, Common.DefaultDirectory_ScanResults, "");
            else
                tempFile = LoadFileDialogBoxShow(Common.CScanFilenameFilter, Common.DefaultDirectory_ScanResults, Path.GetFileName(Common.CScanProjectName));

            QueryPerformanceCounter(ref CPU_Cycle2);
            CPU_Time_Calculation = (CPU_Cycle2 - CPU_Cycle1) / (double)CPU_Frequency;
            Program.LogDebugLine(CPU_Time_Calculation.ToString());

            QueryPerformanceCounter(ref CPU_Cycle1);
            // An empty result means no file was chosen; the method then only resets the cursor and
            // the DirectX hold flags.
            if (tempFile != "")
            {
                FileInfo fileInfo = new FileInfo(tempFile);
                // The chosen folder becomes the default for the next dialog, even if the file
                // turns out to be invalid.
                Common.DefaultDirectory_ScanResults = fileInfo.DirectoryName;

                if (Program.ParentForm.ChildForm_CScanForm != null)
                {
                    Program.ParentForm.ChildForm_CScanForm.drawCscan1.d3devCScan.uT_Settings1_has_Changed = false;
                    Program.ParentForm.ChildForm_CScanForm.drawCscan1.d3devCScan.Gate_Settings1_has_Changed = false;
                }

                // Whatever file was picked, the C-scan file with the same base name is used; e.g.
                // picking pipe1 with the gate extension loads pipe1 with Common.Extension_CScan.
                string newFilename = Path.ChangeExtension(tempFile, Common.Extension_CScan);
                // A missing C-scan file stops the load here, after restoring the DirectX hold
                // flags; the cursor and joystick have not been changed yet.
                if (File.Exists(newFilename) == false)
                {
                    MessageBox.Show("C-Scan file is invalid or does not exist", Common.ApplicationName + ": ");
                    Common.StopResetingDirectXDuringInitialisation = false;
                    Common.StopResetingDirectXDuringInitialisation3D = false;
                    return;
                }
                tempFile = newFilename;
                FileName = tempFile;

                if (FileName != "")
                {
                    // Unlike the save path, loading uses StopJoystick and later StartJoystick and
                    // leaves Common.UseExternalJoystick as it is; exceptions are ignored.
                    try
                    {
                        //disable all joystick functions
                        if (Program.ParentForm.ChildForm_Joystick_Control_Form != null && Common.UseExternalJoystick == true) 
                        {
                            JoystickWasEnabled = true;
                            Program.ParentForm.ChildForm_Joystick_Control_Form.StopJoystick();
                        }

                    }
                    catch (Exception ee)
                    {

                    }
                    // Statistics and Common.FilterData are reset, and comboBox2 returns to its
                    // first entry, before any new data arrives.
                    AreaStatistics AreaStatistics = new AreaStatistics();
                    AreaStatistics.ClearStatistics();
                    Common.FilterData = 0;
                    if (Program.ParentForm.ChildForm_CScanForm != null)
                    {
                        Program.ParentForm.ChildForm_CScanForm.comboBox2.SelectedIndex = 0;
                    }

                    Program.ParentForm.CursorDelegateParent(Cursors.WaitCursor);
                    Application.DoEvents();
                    // Same progress window as the save, titled for loading.
                    ScanDetailsForm ScanDetailsForm = new ScanDetailsForm();
                    ScanDetailsForm.TopMost = true;
                    ScanDetailsForm.ShowCloseButton = false;
                    ScanDetailsForm.ShowMaximizeButton = false;
                    ScanDetailsForm.label_Title.Text = "Load progress";
                    ScanDetailsForm.StartPosition = FormStartPosition.CenterScreen;
                    ScanDetailsForm.progressBar1.MarqueeAnimationSpeed = 1000;
                    ScanDetailsForm.progressBar1.Step = 1;
                    ScanDetailsForm.button1.Visible = false;
                    ScanDetailsForm.RefreshForm();
                    ScanDetailsForm.Show();

                    ScanDetailsForm.progressBar1.Maximum = 100;
                    ScanDetailsForm.progressBar1.Minimum = 0;
                    ScanDetailsForm.label1.Text = "Please wait....";
                    ScanDetailsForm.progressBar1.Value = 0;
                    
                    // Base name used to find every side file next to the C-scan file.
                    NewFileName = Path.GetFileNameWithoutExtension(FileName);
                    
                    // The A-scan path always names the base-named file beside the C-scan, whether
                    // or not it exists; SaveAScanData_Loaded keeps the expected name, and
                    // SaveCScanState later copies from SaveAScanData_TempFile.
                    string AScanFilename = Path.Combine(Path.GetDirectoryName(tempFile), NewFileName + Common.Extension_AScan);
                    Common.SaveAScanData_TempFile = Common.SaveAScanData_TempFile_Original;
                    Common.SaveAScanData_Loaded = AScanFilename;
                    if (System.IO.File.Exists(AScanFilename))
                    {
                        Common.SaveAScanData_TempFile = AScanFilename;
                    }
                    else
                    {
                        
                        // Without the file, the same name is still set, built with a "/" separator
                        // instead of Path.Combine.
                        Common.SaveAScanData_TempFile = Path.GetDirectoryName(tempFile) + "/" + NewFileName + Common.Extension_AScan;

                    }
                    // The reprocessed A-scan is used only when its file exists; otherwise the path
                    // is empty, which makes SaveCScanState skip its copy.
                    AScanFilename = Path.Combine(Path.GetDirectoryName(tempFile), NewFileName + Common.Extension_AScan_Processed);
                    if (System.IO.File.Exists(AScanFilename))
                    {
                        Common.SaveAScanReProcessedData_TempFile = AScanFilename;
                    }
                    else
                    {
                        Common.SaveAScanReProcessedData_TempFile = "";
                    }

                    // Gate, colour, UT and inspection paths update Common only when their files
                    // exist, so a missing one leaves the previous scan's path in Common; the local
                    // paths are passed to the loaders below either way.
                    string GateFilenameNew = Path.GetDirectoryName(tempFile) + "/" + NewFileName + Common.Extension_gates;

                    if (System.IO.File.Exists(GateFilenameNew))
                    {
                        Common.SaveAScanData_TempFile_Gates = GateFilenameNew;
                    }

                    string ColourFilenameNew = Path.GetDirectoryName(tempFile) + "/" + NewFileName + Common.Extension_Colour;
                    if (System.IO.File.Exists(ColourFilenameNew))
                    {
                        Common.SaveAScanData_TempFile_Colour = ColourFilenameNew;
                    }

                    string UTFilenameNew = Path.GetDirectoryName(tempFile) + "/" + NewFileName + Common.Extension_UT;
                    if (System.IO.File.Exists(UTFilenameNew))
                    {
                        Common.SaveAScanData_TempFile_UT = UTFilenameNew;
                    }
                    string InspectionDetailsFilenameNew = Path.GetDirectoryName(tempFile) + "/" + NewFileName + Common.Extension_InspectionDetails;
                    if (System.IO.File.Exists(InspectionDetailsFilenameNew))
                    {
                        Common.SaveAScanData_TempFile_InspectionDetails = InspectionDetailsFilenameNew;
                    }
                    
                    // Set here and cleared again a few steps later, after the view resets.
                    Common.StopResetingDirectXDuringInitialisation = true;

                    Common.RefreshCScan = true;
                    Common.NewScan = true;
                    Common.DrawCscan = true;

                    if (Program.ParentForm.ChildForm_CScanForm != null)
                    {
                        // The 2D scroll position is reset and the 3D view offsets are set to 0
                        // before the new data is loaded.
                        Program.ParentForm.ChildForm_CScanForm.drawCscan1.ResetScrollPosition();
                        Program.ParentForm.ChildForm_CScanForm.drawCscan1.d3devCScan.GetXandYCoordinatesFromGridOffsetScroll();
                        Program.ParentForm.ChildForm_CScanForm.drawCscan3D1.d3d.Y = 0f;
                        Program.ParentForm.ChildForm_CScanForm.drawCscan3D1.d3d.X = 0f;
                    }

                    // Any A-scan lock from the previous scan is released, both in Common and on
                    // the drawing.
                    Common.LockOnThisAScan = false;
                    if (Program.ParentForm.ChildForm_CScanForm != null)
                    {
                        Program.ParentForm.ChildForm_CScanForm.drawCscan1.ChangeAScanLockSetting(false,false);
                    }

                        Common.StopResetingDirectXDuringInitialisation = false;

                        // Passes the C-scan path to the parent form's ParentText1 delegate; the
                        // wait cursor is set again after that call.
                        Program.ParentForm.Invoke(Program.ParentForm.ParentText1, FileName);
                        Program.ParentForm.CursorDelegateParent(Cursors.WaitCursor);

                        // Area selections are cleared before settings load; LoadCScan clears them
                        // again when it starts.
                        ClearAreaSelections();


                        SaveGateSettings loadGateSettings = new SaveGateSettings();
                        SaveAScanSettings settingsSaveAScan = new SaveAScanSettings();
                        SaveInspectionDetails spInspectionDetails = new SaveInspectionDetails();
                        //Load AScan settings first as these are settings applied to recorded data
                        ScanDetailsForm.progressBar1.Value = 20;
                        // UT settings load first, then inspection details, then gates, then the
                        // data.
                        ScanDetailsForm.progressBar1.Value = 35;
                        ScanDetailsForm.label1.Text = "Please wait....UT Settings";
                        System.Windows.Forms.Application.DoEvents();
                        // Ends the interval that began after the dialog, covering file lookup and
                        // view resets.
                        QueryPerformanceCounter(ref CPU_Cycle2);
                        CPU_Time_Calculation = (CPU_Cycle2 - CPU_Cycle1) / (double)CPU_Frequency;
                        Program.LogDebugLine(CPU_Time_Calculation.ToString());

                        QueryPerformanceCounter(ref CPU_Cycle1);
                            // Timed on its own: the counter readings before and after bracket only
                            // the UT settings load.
                            settingsSaveAScan.LoadAScanSettingsStateByFilename(UTFilenameNew,true);
                        QueryPerformanceCounter(ref CPU_Cycle2);
                        CPU_Time_Calculation = (CPU_Cycle2 - CPU_Cycle1) / (double)CPU_Frequency;
                        Program.LogDebugLine(CPU_Time_Calculation.ToString());

                        QueryPerformanceCounter(ref CPU_Cycle1);
                        ScanDetailsForm.progressBar1.Value = 50;
                        ScanDetailsForm.label1.Text = "Please wait....Loading Inspection Details";
                        System.Windows.Forms.Application.DoEvents();
                        // Inspection details load from the base-named path, whether or not that
                        // file was found.
                        spInspectionDetails.LoadInspectionDetailsByFilename(InspectionDetailsFilenameNew);
                        
                        ScanDetailsForm.label1.Text = "Please wait....Applying settings";
                        ScanDetailsForm.progressBar1.Value = 65;
                        QueryPerformanceCounter(ref CPU_Cycle2);
                        CPU_Time_Calculation = (CPU_Cycle2 - CPU_Cycle1) / (double)CPU_Frequency;
                        Program.LogDebugLine(CPU_Time_Calculation.ToString());

                        QueryPerformanceCounter(ref CPU_Cycle1);
                        ScanDetailsForm.progressBar1.Value = 75;
                        ScanDetailsForm.label1.Text = "Please wait....Loading Gates";
                        System.Windows.Forms.Application.DoEvents();
                        // Gates load from the base-named path before the data, and
                        // EnableSaveButton then clears the drawing's change flags and notifies the
                        // A-scan form.
                        loadGateSettings.LoadGateSettings(GateFilenameNew);
                        EnableSaveButton();

                        ScanDetailsForm.progressBar1.Value = 90;
                        ScanDetailsForm.label1.Text = "Please wait....Loading C-Scan";
                        
                        System.Windows.Forms.Application.DoEvents();
                        Common.AnalysisInProgress = false;

                    // Loads the preamble and every layer with text boxes reset; with the settings
                    // form open this also clears the DirectX hold flags and resets scroll, grid
                    // and drawing.
                    LoadCScan(FileName,true,true);
                    EnableSaveButton();
                    // The UT settings and A-scan forms are reset after the data is in place.
                    if (Program.ParentForm.ChildForm_UTSettingsForm != null)
                        Program.ParentForm.ChildForm_UTSettingsForm.uT_Settings1.ResetSettings();

                     if (Program.ParentForm.ChildForm_AScanForm != null)
                         Program.ParentForm.ChildForm_AScanForm.ResetSettings();

                    // 99 of 100, the last step before the window closes.
                    ScanDetailsForm.progressBar1.Value = ScanDetailsForm.progressBar1.Maximum - 1;
                    System.Windows.Forms.Application.DoEvents();
                    ScanDetailsForm.Update();
                    Common.ResetSurfacesAndGrid = true;

                    Common.RefreshCScan = true;
                    // This interval covers the gate load, LoadCScan and the form resets.
                    QueryPerformanceCounter(ref CPU_Cycle2);
                    CPU_Time_Calculation = (CPU_Cycle2 - CPU_Cycle1) / (double)CPU_Frequency;
                    Program.LogDebugLine(CPU_Time_Calculation.ToString());

                    QueryPerformanceCounter(ref CPU_Cycle1);
                    // Drawing, UT and analysis, and C-scan analysis settings are applied in that
                    // order once data and gates are loaded.
                    CommonDevices.ScanControlClass.ApplySettings_CscanDrawing();
                    CommonDevices.ScanControlClass.ApplySettings_UTandAnalysis();
                    CommonDevices.ScanControlClass.ApplySettings_AnalyseCScanSettings();
                    EnableSaveButton();

                    // DrawCscan is false while ResetGateAttributes runs and set back to true
                    // afterwards.
                    Common.DrawCscan = false;
                    if(Program.ParentForm.ChildForm_AScanForm!= null)
                    Program.ParentForm.ChildForm_AScanForm.ResetGateAttributes();
                    Common.DrawCscan = true;
                    EnableSaveButton();

                    try
                    {
                        // Colours load last; any exception is ignored and the load continues.
                        SaveColourSettings CScol = new SaveColourSettings();
                        CScol.Load(ColourFilenameNew, true);
                       
                    }
                    catch(Exception ee)
                    {

                    }

                    // The progress window closes here; it is not created on the early return for a
                    // missing file.
                    ScanDetailsForm.Close();
                    ScanDetailsForm.Dispose();
                    spInspectionDetails = null;
                    if (Program.ParentForm.ChildForm_CScanForm != null)
                        Program.ParentForm.ChildForm_CScanForm.drawCscan1.moveRMSandScanHeadToThisPosition_Enable(false);
                    //restart joystick if neccesary
                    try
                    {
                        //if function was enabled beforehand, then re-enable it
                        if (JoystickWasEnabled == true && Program.ParentForm.ChildForm_Joystick_Control_Form != null)
                        {
                            // Only a joystick that was running before the load is restarted;
                            // exceptions are ignored.
                            Program.ParentForm.ChildForm_Joystick_Control_Form.StartJoystick();
                        }
                        JoystickWasEnabled = false;
                    }
                    catch (Exception ee)
                    {

                    }
                }
                

                // Gate peak and flank settings are set up on the A-scan form once gates and data
                // are loaded.
                if (Program.ParentForm.ChildForm_AScanForm != null)
                {
                    Program.ParentForm.ChildForm_AScanForm.SetupGatePeakSelection();
                    Program.ParentForm.ChildForm_AScanForm.SetupGateFlankOffset();
                }

                // Final pass with the C-scan form open: change flags and selections are cleared
                // again and Refresh_Size is called.
                if (Program.ParentForm.ChildForm_CScanForm != null)
                {
                    EnableSaveButton();
                    ClearAreaSelections();
                    Program.ParentForm.ChildForm_CScanForm.Refresh_Size();
                }
            }
            // Cursor and DirectX hold flags are restored whether or not a file was chosen.
            Program.ParentForm.CursorDelegateParent(Cursors.Default);

            //enable 3d form drawing 
            Common.StopResetingDirectXDuringInitialisation = false;
            Common.StopResetingDirectXDuringInitialisation3D = false;

        }

        /// <summary>
        /// Replaces every selection rectangle and the area start and end points with empty
        /// defaults, zero in position and size.
        /// </summary>
        public void ClearAreaSelections()
        {
            Common.Selected3DAreaRectangle = new Rectangle();
            Common.SelectedAreaRectangle_Draw = new RectangleF();
            Common.Selected3DAreaRectangleSurroundingObjects = new Rectangle();
            Common.Selected3DRectangle_Draw = new RectangleF();
            Common.SelectedAreaRectangle = new Rectangle();
            Common.AreaRectangle_Start = new Point();
            Common.AreaRectangle_End = new Point();
        }

        /// <summary>
        /// Loads the Cscan information from the .RMS file
        /// </summary>
        /// <param name="Filename">the source csan file</param>
        public void LoadPreambleOnly(string Filename)
        {
            try
            {
                FileName = Filename;
                // Columns are created if needed, then both the set and the standalone table read
                // the same file.
                if (!IsDatasetInitialized) InitializeDataset();
                Data_Set.Clear();
                Data_Set.ReadXml(FileName);
                Data_Table.ReadXml(FileName);
                // Only the first row is used for settings; the other rows carry the remaining
                // layers' data for LoadCScan.
                DataRow[] rows = Data_Table.Select();    //select contents of table in an array of rows //only 1 row for cscan.RMS
                
                // An empty table leaves every Common setting and SaveVersion_Of_CurrentFile as
                // they were.
                if (Data_Table.Rows.Count > 0)
                {
                    DataRow row = rows[0];
                    try
                    {
                        // The column holds a string such as "8"; a missing value is DBNull, the
                        // conversion throws, and the file is read as version 1.
                        Common.SaveVersion_Of_CurrentFile = Convert.ToInt32(row["SaveVersion"]); //Check the status of the save version
                    }
                    catch (Exception ee)
                    {
                        Common.SaveVersion_Of_CurrentFile = 1;
                    }
                    // Scan head is reset before the switch, so version 1, version 2 and the
                    // default case, which do not read it, leave it as not found.
                    Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND; //Reset this too

                    switch(Common.SaveVersion_Of_CurrentFile)
                    {
                        // Version 1: sizes and spacing as integers, one layer, layer 0 selected.
                        // The Y position is rows − 1; e.g. length 100 with increment 2 gives 49.
                        case 1: //The very first version
                            row = rows[0];
                            // CScanProjectName takes the saved file name, extension included,
                            // which LoadCScanState later offers as the default in its dialog.
                            Common.CScanProjectName = ReadSettings.Get_String(Common.CScanProjectName, row["ScanName"]);                    
                            Common.CScanWidth = ReadSettings.Get_Int32(Common.CScanWidth, row["Scan_Width"]);
                            Common.CScanLength = ReadSettings.Get_Int32(Common.CScanLength, row["Scan_Height"]);
                            // Get_Int32 returns an int, so increments loaded through versions 1 to
                            // 3 are whole numbers.
                            Common.CScan_VerticalIncrement = ReadSettings.Get_Int32((int)Common.CScan_VerticalIncrement, row["Scan_Verical_Increment"]);
                            Common.CScan_HorizontalIncrement = ReadSettings.Get_Int32(Common.CScan_HorizontalIncrement, row["Scan_Horizontal_Increment"]);
                            Common.CScan_SaveEveryPosition = ReadSettings.Get_Int32((int)Common.CScan_SaveEveryPosition, row["Scan_SaveEveryPosition"]);
                            Common.CScanVirtualMotorYPos = ((int)(Common.CScanLength / Common.CScan_VerticalIncrement)) - 1; //-1 for array
                            NumberOfLayers = 1;
                            Common.CurrentCScanLayer_2D = 0;
                            break;
                        // Version 2 adds the layer count, selected layer, direction and the 3D top
                        // and bottom settings; the scan head stays not found.
                        case 2: //Second version
                            row = rows[0];
                            Common.CScanProjectName = ReadSettings.Get_String(Common.CScanProjectName, row["ScanName"]);
                            Common.CScanWidth = ReadSettings.Get_Int32(Common.CScanWidth, row["Scan_Width"]);
                            Common.CScanLength = ReadSettings.Get_Int32(Common.CScanLength, row["Scan_Height"]);
                            Common.CScan_VerticalIncrement = ReadSettings.Get_Int32((int)Common.CScan_VerticalIncrement, row["Scan_Verical_Increment"]);
                            Common.CScan_HorizontalIncrement = ReadSettings.Get_Int32(Common.CScan_HorizontalIncrement, row["Scan_Horizontal_Increment"]);
                            Common.CScan_SaveEveryPosition = ReadSettings.Get_Int32((int)Common.CScan_SaveEveryPosition, row["Scan_SaveEveryPosition"]);
                            Common.CScanVirtualMotorYPos = ((int)(Common.CScanLength / Common.CScan_VerticalIncrement)) - 1; //-1 for array
                            // NumberOfLayers is taken as stored; rows written by
                            // SaveCScanSettingsOnly hold the layer count minus one there.
                            NumberOfLayers = ReadSettings.Get_Int32(NumberOfLayers, row["Total_Number_of_Layers"]);
                            Common.CurrentCScanLayer_2D = ReadSettings.Get_Int32(Common.CurrentCScanLayer_2D, row["Selected_Layer_Number"]);
                            try
                            {
                                // A missing direction falls back to 0 (Forwards), in every version.
                                Common.DirectionOfTravelCScan_DuringScan = (Common.ScanTravelDirection)ReadSettings.Get_Int32(0, row["DirectionOfScan"]);
                                // Direction values of 2 or more are mapped to Backwards, e.g. a
                                // stored 3 loads as Backwards.
                                if ((int)Common.DirectionOfTravelCScan_DuringScan >= 2) Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Backwards; //Reset this if it is an undefined type
                            }
                            catch (Exception ee)
                            {
                                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Forwards;
                            }
                            // The four 3D values share one try, so if one read throws, those after
                            // it keep their current values.
                            try
                            {
                                Common.CurrentCScanLayer_3D_ShowTopAndBottom = ReadSettings.Get_Boolean(Common.CurrentCScanLayer_3D_ShowTopAndBottom, row["ShowTopAndBottom"]);
                                Common.CurrentCScanLayer_3D_Top = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Top, row["CurrentCScanLayer_3D_Top"]);
                                Common.CurrentCScanLayer_3D_Bottom = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Bottom, row["CurrentCScanLayer_3D_Bottom"]);
                                Common.CurrentCScanLayer_3D_Bottom_inverse_data = (Common.DataPolarity)ReadSettings.Get_Int32((int)Common.CurrentCScanLayer_3D_Bottom_inverse_data, row["CurrentCScanLayer_3D_Bottom_inverse_data"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND; //Reset this too
                            break;
                        // Version 3 reads everything version 2 does plus the colour maximum, scan
                        // head model and pulse settings, and refreshes the 3D drawing.
                        case 3:
                            //updated to support the 3D scan heads
                            row = rows[0];
                            Common.CScanProjectName = ReadSettings.Get_String(Common.CScanProjectName, row["ScanName"]);
                            Common.CScanWidth = ReadSettings.Get_Int32(Common.CScanWidth, row["Scan_Width"]);
                            Common.CScanLength = ReadSettings.Get_Int32(Common.CScanLength, row["Scan_Height"]);
                            Common.CScan_VerticalIncrement = ReadSettings.Get_Int32((int)Common.CScan_VerticalIncrement, row["Scan_Verical_Increment"]);
                            Common.CScan_HorizontalIncrement = ReadSettings.Get_Int32(Common.CScan_HorizontalIncrement, row["Scan_Horizontal_Increment"]);
                            Common.CScan_SaveEveryPosition = ReadSettings.Get_Int32((int)Common.CScan_SaveEveryPosition, row["Scan_SaveEveryPosition"]);
                            Common.CScanVirtualMotorYPos = ((int)(Common.CScanLength / Common.CScan_VerticalIncrement)) - 1; //-1 for array
                            NumberOfLayers = ReadSettings.Get_Int32(NumberOfLayers, row["Total_Number_of_Layers"]);
                            Common.CurrentCScanLayer_2D = ReadSettings.Get_Int32(Common.CurrentCScanLayer_2D, row["Selected_Layer_Number"]);
                            try
                            {
                                Common.DirectionOfTravelCScan_DuringScan = (Common.ScanTravelDirection)ReadSettings.Get_Int32(0, row["DirectionOfScan"]);
                                if ((int)Common.DirectionOfTravelCScan_DuringScan >= 2) Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Backwards; //Reset this if it is an undefined type
                            }
                            catch (Exception ee)
                            {
                                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Forwards;
                            }
                            try
                            {
                                Common.CurrentCScanLayer_3D_ShowTopAndBottom = ReadSettings.Get_Boolean(Common.CurrentCScanLayer_3D_ShowTopAndBottom, row["ShowTopAndBottom"]);
                                Common.CurrentCScanLayer_3D_Top = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Top, row["CurrentCScanLayer_3D_Top"]);
                                Common.CurrentCScanLayer_3D_Bottom = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Bottom, row["CurrentCScanLayer_3D_Bottom"]);
                                Common.CurrentCScanLayer_3D_Bottom_inverse_data = (Common.DataPolarity)ReadSettings.Get_Int32((int)Common.CurrentCScanLayer_3D_Bottom_inverse_data, row["CurrentCScanLayer_3D_Bottom_inverse_data"]);
                                // ApplyTheseSettings runs only if all four 3D reads succeed, since
                                // it is inside the same try.
                                Common.ApplyTheseSettings(false, false, true, true); //Refresh the drawing in the 3D form
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                // The fallback passed in is the current maximum cast to int, e.g.
                                // 12.7 is passed as 12.
                                Common.MeasurmentColourMax = ReadSettings.Get_Double((int)Common.MeasurmentColourMax, row["ColourRangeIn_mm"]);
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                // The stored int is cast back to ScanHeadModel; the pulse values
                                // share the try, so a failure on ScanHead skips them.
                                Common.LengthOfScanHeadScanable = (Common.ScanHeadModel)ReadSettings.Get_Int32((int)Common.LengthOfScanHeadScanable, row["ScanHead"]);

                                Common.NumberOfPulses = ReadSettings.Get_Int32(Common.NumberOfPulses, row["NumberOfPulses"]);
                                Common.NumberOfPulsesPerMM = ReadSettings.Get_Int32(Common.NumberOfPulsesPerMM, row["NumberOfPulsesPerMM"]);
                                Common.LengthOfScanHeadTotal = ReadSettings.Get_Int32(Common.LengthOfScanHeadTotal, row["LengthOfScanHeadTotal"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            break;
                        // Version 4 reads both increments as floats, which allows spacing such as
                        // 0.5; everything else matches version 3.
                        case 4:
                            row = rows[0];
                            Common.CScanProjectName = ReadSettings.Get_String(Common.CScanProjectName, row["ScanName"]);
                            Common.CScanWidth = ReadSettings.Get_Int32(Common.CScanWidth, row["Scan_Width"]);
                            Common.CScanLength = ReadSettings.Get_Int32(Common.CScanLength, row["Scan_Height"]);
                            Common.CScan_VerticalIncrement = ReadSettings.Get_Float(Common.CScan_VerticalIncrement, row["Scan_Verical_Increment"]);
                            Common.CScan_HorizontalIncrement = ReadSettings.Get_Int32(Common.CScan_HorizontalIncrement, row["Scan_Horizontal_Increment"]);
                            Common.CScan_SaveEveryPosition = ReadSettings.Get_Float(Common.CScan_SaveEveryPosition, row["Scan_SaveEveryPosition"]);
                            Common.CScanVirtualMotorYPos = ((int)(Common.CScanLength / Common.CScan_VerticalIncrement)) - 1; //-1 for array
                            NumberOfLayers = ReadSettings.Get_Int32(NumberOfLayers, row["Total_Number_of_Layers"]);
                            Common.CurrentCScanLayer_2D = ReadSettings.Get_Int32(Common.CurrentCScanLayer_2D, row["Selected_Layer_Number"]);
                            try
                            {
                                Common.DirectionOfTravelCScan_DuringScan = (Common.ScanTravelDirection)ReadSettings.Get_Int32(0, row["DirectionOfScan"]);
                                if ((int)Common.DirectionOfTravelCScan_DuringScan >= 2) Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Backwards; //Reset this if it is an undefined type
                            }
                            catch (Exception ee)
                            {
                                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Forwards;
                            }
                            try
                            {
                                Common.CurrentCScanLayer_3D_ShowTopAndBottom = ReadSettings.Get_Boolean(Common.CurrentCScanLayer_3D_ShowTopAndBottom, row["ShowTopAndBottom"]);
                                Common.CurrentCScanLayer_3D_Top = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Top, row["CurrentCScanLayer_3D_Top"]);
                                Common.CurrentCScanLayer_3D_Bottom = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Bottom, row["CurrentCScanLayer_3D_Bottom"]);
                                Common.CurrentCScanLayer_3D_Bottom_inverse_data = (Common.DataPolarity)ReadSettings.Get_Int32((int)Common.CurrentCScanLayer_3D_Bottom_inverse_data, row["CurrentCScanLayer_3D_Bottom_inverse_data"]);
                                Common.ApplyTheseSettings(false, false, true, true); //Refresh the drawing in the 3D form
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                Common.MeasurmentColourMax = ReadSettings.Get_Double((int)Common.MeasurmentColourMax, row["ColourRangeIn_mm"]);
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                Common.LengthOfScanHeadScanable = (Common.ScanHeadModel)ReadSettings.Get_Int32((int)Common.LengthOfScanHeadScanable, row["ScanHead"]);

                                Common.NumberOfPulses = ReadSettings.Get_Int32(Common.NumberOfPulses, row["NumberOfPulses"]);
                                Common.NumberOfPulsesPerMM = ReadSettings.Get_Int32(Common.NumberOfPulsesPerMM, row["NumberOfPulsesPerMM"]);
                                Common.LengthOfScanHeadTotal = ReadSettings.Get_Int32(Common.LengthOfScanHeadTotal, row["LengthOfScanHeadTotal"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            break;
                        // Version 5 is read exactly like version 4.
                        case 5:
                            row = rows[0];
                            Common.CScanProjectName = ReadSettings.Get_String(Common.CScanProjectName, row["ScanName"]);
                            Common.CScanWidth = ReadSettings.Get_Int32(Common.CScanWidth, row["Scan_Width"]);
                            Common.CScanLength = ReadSettings.Get_Int32(Common.CScanLength, row["Scan_Height"]);
                            Common.CScan_VerticalIncrement = ReadSettings.Get_Float(Common.CScan_VerticalIncrement, row["Scan_Verical_Increment"]);
                            Common.CScan_HorizontalIncrement = ReadSettings.Get_Int32(Common.CScan_HorizontalIncrement, row["Scan_Horizontal_Increment"]);
                            Common.CScan_SaveEveryPosition = ReadSettings.Get_Float(Common.CScan_SaveEveryPosition, row["Scan_SaveEveryPosition"]);
                            Common.CScanVirtualMotorYPos = ((int)(Common.CScanLength / Common.CScan_VerticalIncrement)) - 1; //-1 for array
                            NumberOfLayers = ReadSettings.Get_Int32(NumberOfLayers, row["Total_Number_of_Layers"]);
                            Common.CurrentCScanLayer_2D = ReadSettings.Get_Int32(Common.CurrentCScanLayer_2D, row["Selected_Layer_Number"]);
                            try
                            {
                                Common.DirectionOfTravelCScan_DuringScan = (Common.ScanTravelDirection)ReadSettings.Get_Int32(0, row["DirectionOfScan"]);
                                if ((int)Common.DirectionOfTravelCScan_DuringScan >= 2) Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Backwards; //Reset this if it is an undefined type
                            }
                            catch (Exception ee)
                            {
                                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Forwards;
                            }
                            try
                            {
                                Common.CurrentCScanLayer_3D_ShowTopAndBottom = ReadSettings.Get_Boolean(Common.CurrentCScanLayer_3D_ShowTopAndBottom, row["ShowTopAndBottom"]);
                                Common.CurrentCScanLayer_3D_Top = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Top, row["CurrentCScanLayer_3D_Top"]);
                                Common.CurrentCScanLayer_3D_Bottom = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Bottom, row["CurrentCScanLayer_3D_Bottom"]);
                                Common.CurrentCScanLayer_3D_Bottom_inverse_data = (Common.DataPolarity)ReadSettings.Get_Int32((int)Common.CurrentCScanLayer_3D_Bottom_inverse_data, row["CurrentCScanLayer_3D_Bottom_inverse_data"]);
                                Common.ApplyTheseSettings(false, false, true, true); //Refresh the drawing in the 3D form
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                Common.MeasurmentColourMax = ReadSettings.Get_Double((int)Common.MeasurmentColourMax, row["ColourRangeIn_mm"]);
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                Common.LengthOfScanHeadScanable = (Common.ScanHeadModel)ReadSettings.Get_Int32((int)Common.LengthOfScanHeadScanable, row["ScanHead"]);

                                Common.NumberOfPulses = ReadSettings.Get_Int32(Common.NumberOfPulses, row["NumberOfPulses"]);
                                Common.NumberOfPulsesPerMM = ReadSettings.Get_Int32(Common.NumberOfPulsesPerMM, row["NumberOfPulsesPerMM"]);
                                Common.LengthOfScanHeadTotal = ReadSettings.Get_Int32(Common.LengthOfScanHeadTotal, row["LengthOfScanHeadTotal"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            break;
                        // Version 6 adds the colour minimum and maximum columns and the arc and
                        // pipe geometry.
                        case 6:
                            row = rows[0];
                            Common.CScanProjectName = ReadSettings.Get_String(Common.CScanProjectName, row["ScanName"]);
                            Common.CScanWidth = ReadSettings.Get_Int32(Common.CScanWidth, row["Scan_Width"]);
                            Common.CScanLength = ReadSettings.Get_Int32(Common.CScanLength, row["Scan_Height"]);
                            Common.CScan_VerticalIncrement = ReadSettings.Get_Float(Common.CScan_VerticalIncrement, row["Scan_Verical_Increment"]);
                            Common.CScan_HorizontalIncrement = ReadSettings.Get_Int32(Common.CScan_HorizontalIncrement, row["Scan_Horizontal_Increment"]);
                            Common.CScan_SaveEveryPosition = ReadSettings.Get_Float(Common.CScan_SaveEveryPosition, row["Scan_SaveEveryPosition"]);
                            Common.CScanVirtualMotorYPos = ((int)(Common.CScanLength / Common.CScan_VerticalIncrement)) - 1; //-1 for array
                            NumberOfLayers = ReadSettings.Get_Int32(NumberOfLayers, row["Total_Number_of_Layers"]);
                            Common.CurrentCScanLayer_2D = ReadSettings.Get_Int32(Common.CurrentCScanLayer_2D, row["Selected_Layer_Number"]);
                            try
                            {
                                Common.DirectionOfTravelCScan_DuringScan = (Common.ScanTravelDirection)ReadSettings.Get_Int32(0, row["DirectionOfScan"]);
                                if ((int)Common.DirectionOfTravelCScan_DuringScan >= 2) Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Backwards; //Reset this if it is an undefined type
                            }
                            catch (Exception ee)
                            {
                                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Forwards;
                            }
                            try
                            {
                                Common.CurrentCScanLayer_3D_ShowTopAndBottom = ReadSettings.Get_Boolean(Common.CurrentCScanLayer_3D_ShowTopAndBottom, row["ShowTopAndBottom"]);
                                Common.CurrentCScanLayer_3D_Top = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Top, row["CurrentCScanLayer_3D_Top"]);
                                Common.CurrentCScanLayer_3D_Bottom = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Bottom, row["CurrentCScanLayer_3D_Bottom"]);
                                Common.CurrentCScanLayer_3D_Bottom_inverse_data = (Common.DataPolarity)ReadSettings.Get_Int32((int)Common.CurrentCScanLayer_3D_Bottom_inverse_data, row["CurrentCScanLayer_3D_Bottom_inverse_data"]);
                                Common.ApplyTheseSettings(false, false, true, true); //Refresh the drawing in the 3D form
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                Common.MeasurmentColourMax = ReadSettings.Get_Double((int)Common.MeasurmentColourMax, row["ColourRangeIn_mm"]);
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                // The value from ColourRangeIn_mm_MAX replaces the one just read
                                // from ColourRangeIn_mm.
                                Common.MeasurmentColourMax = ReadSettings.Get_Double((int)Common.MeasurmentColourMax, row["ColourRangeIn_mm_MAX"]);
                                Common.MeasurmentColourMin = ReadSettings.Get_Double((int)Common.MeasurmentColourMin, row["ColourRangeIn_mm_MIN"]);
                                // A minimum at or above the maximum is reset to 0, e.g. min 10
                                // with max 5 loads as min 0; only version 6 applies this check.
                                if (Common.MeasurmentColourMin >= Common.MeasurmentColourMax)
                                {
                                    Common.MeasurmentColourMin = 0;
                                }
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                Common.LengthOfScanHeadScanable = (Common.ScanHeadModel)ReadSettings.Get_Int32((int)Common.LengthOfScanHeadScanable, row["ScanHead"]);

                                Common.NumberOfPulses = ReadSettings.Get_Int32(Common.NumberOfPulses, row["NumberOfPulses"]);
                                Common.NumberOfPulsesPerMM = ReadSettings.Get_Int32(Common.NumberOfPulsesPerMM, row["NumberOfPulsesPerMM"]);
                                Common.LengthOfScanHeadTotal = ReadSettings.Get_Int32(Common.LengthOfScanHeadTotal, row["LengthOfScanHeadTotal"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                // Arc and pipe values feed the CalculateArcCompensation call at
                                // the end of the method.
                                Common.CScanWidth_ARC_compensation = ReadSettings.Get_Double(Common.CScanWidth_ARC_compensation, row["Scan_Arc_ScanWidth"]);
                                Common.CScanWidth_ARC_distanceRatio = ReadSettings.Get_Double(Common.CScanWidth_ARC_distanceRatio, row["Scan_Arc_Scan_Ratio"]);
                                Common.PipeDiameter = ReadSettings.Get_Double(Common.PipeDiameter, row["PipeDiameter"]);
                                Common.PipeStartScanAngle = ReadSettings.Get_Double(Common.PipeStartScanAngle, row["PipeStartScanAngle"]);
                                Common.PipeScanAngle = ReadSettings.Get_Double(Common.PipeScanAngle, row["PipeScanAngle"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            break;
                        // Version 7 matches version 6 except that the minimum is not checked
                        // against the maximum.
                        case 7:
                            row = rows[0];
                            Common.CScanProjectName = ReadSettings.Get_String(Common.CScanProjectName, row["ScanName"]);
                            Common.CScanWidth = ReadSettings.Get_Int32(Common.CScanWidth, row["Scan_Width"]);
                            Common.CScanLength = ReadSettings.Get_Int32(Common.CScanLength, row["Scan_Height"]);
                            Common.CScan_VerticalIncrement = ReadSettings.Get_Float(Common.CScan_VerticalIncrement, row["Scan_Verical_Increment"]);
                            Common.CScan_HorizontalIncrement = ReadSettings.Get_Int32(Common.CScan_HorizontalIncrement, row["Scan_Horizontal_Increment"]);
                            Common.CScan_SaveEveryPosition = ReadSettings.Get_Float(Common.CScan_SaveEveryPosition, row["Scan_SaveEveryPosition"]);
                            Common.CScanVirtualMotorYPos = ((int)(Common.CScanLength / Common.CScan_VerticalIncrement)) - 1; //-1 for array
                            NumberOfLayers = ReadSettings.Get_Int32(NumberOfLayers, row["Total_Number_of_Layers"]);
                            Common.CurrentCScanLayer_2D = ReadSettings.Get_Int32(Common.CurrentCScanLayer_2D, row["Selected_Layer_Number"]);
                            try
                            {
                                Common.DirectionOfTravelCScan_DuringScan = (Common.ScanTravelDirection)ReadSettings.Get_Int32(0, row["DirectionOfScan"]);
                                if ((int)Common.DirectionOfTravelCScan_DuringScan >= 2) Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Backwards; //Reset this if it is an undefined type
                            }
                            catch (Exception ee)
                            {
                                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Forwards;
                            }
                            try
                            {
                                Common.CurrentCScanLayer_3D_ShowTopAndBottom = ReadSettings.Get_Boolean(Common.CurrentCScanLayer_3D_ShowTopAndBottom, row["ShowTopAndBottom"]);
                                Common.CurrentCScanLayer_3D_Top = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Top, row["CurrentCScanLayer_3D_Top"]);
                                Common.CurrentCScanLayer_3D_Bottom = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Bottom, row["CurrentCScanLayer_3D_Bottom"]);
                                Common.CurrentCScanLayer_3D_Bottom_inverse_data = (Common.DataPolarity)ReadSettings.Get_Int32((int)Common.CurrentCScanLayer_3D_Bottom_inverse_data, row["CurrentCScanLayer_3D_Bottom_inverse_data"]);
                                Common.ApplyTheseSettings(false, false, true, true); //Refresh the drawing in the 3D form
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                Common.MeasurmentColourMax = ReadSettings.Get_Double((int)Common.MeasurmentColourMax, row["ColourRangeIn_mm"]);
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                Common.MeasurmentColourMax = ReadSettings.Get_Double((int)Common.MeasurmentColourMax, row["ColourRangeIn_mm_MAX"]);
                                Common.MeasurmentColourMin = ReadSettings.Get_Double((int)Common.MeasurmentColourMin, row["ColourRangeIn_mm_MIN"]);
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                Common.LengthOfScanHeadScanable = (Common.ScanHeadModel)ReadSettings.Get_Int32((int)Common.LengthOfScanHeadScanable, row["ScanHead"]);

                                Common.NumberOfPulses = ReadSettings.Get_Int32(Common.NumberOfPulses, row["NumberOfPulses"]);
                                Common.NumberOfPulsesPerMM = ReadSettings.Get_Int32(Common.NumberOfPulsesPerMM, row["NumberOfPulsesPerMM"]);
                                Common.LengthOfScanHeadTotal = ReadSettings.Get_Int32(Common.LengthOfScanHeadTotal, row["LengthOfScanHeadTotal"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                Common.CScanWidth_ARC_compensation = ReadSettings.Get_Double(Common.CScanWidth_ARC_compensation, row["Scan_Arc_ScanWidth"]);
                                Common.CScanWidth_ARC_distanceRatio = ReadSettings.Get_Double(Common.CScanWidth_ARC_distanceRatio, row["Scan_Arc_Scan_Ratio"]);
                                Common.PipeDiameter = ReadSettings.Get_Double(Common.PipeDiameter, row["PipeDiameter"]);
                                Common.PipeStartScanAngle = ReadSettings.Get_Double(Common.PipeStartScanAngle, row["PipeStartScanAngle"]);
                                Common.PipeScanAngle = ReadSettings.Get_Double(Common.PipeScanAngle, row["PipeScanAngle"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            break;
                        // Version 8 is the version SaveCScanSettingsOnly writes: version 7 plus
                        // zero-increment fallbacks and ScanHeadZipCompensation.
                        case 8:
                            row = rows[0];
                            Common.CScanProjectName = ReadSettings.Get_String(Common.CScanProjectName, row["ScanName"]);
                            Common.CScanWidth = ReadSettings.Get_Int32(Common.CScanWidth, row["Scan_Width"]);
                            Common.CScanLength = ReadSettings.Get_Int32(Common.CScanLength, row["Scan_Height"]);
                            Common.CScan_VerticalIncrement = ReadSettings.Get_Float(Common.CScan_VerticalIncrement, row["Scan_Verical_Increment"]);
                            // A zero increment would make the row count a division by zero, so 0
                            // becomes 0.5; e.g. length 100 then gives 200 rows and a Y position of
                            // 199.
                            if (Common.CScan_VerticalIncrement == 0) Common.CScan_VerticalIncrement = 0.5f;
                            Common.CScan_HorizontalIncrement = ReadSettings.Get_Int32(Common.CScan_HorizontalIncrement, row["Scan_Horizontal_Increment"]);
                            Common.CScan_SaveEveryPosition = ReadSettings.Get_Float(Common.CScan_SaveEveryPosition, row["Scan_SaveEveryPosition"]);
                            // Same fallback for the horizontal spacing, which divides CScanWidth
                            // in every column count.
                            if (Common.CScan_SaveEveryPosition == 0) Common.CScan_SaveEveryPosition = 0.5f;
                            Common.CScanVirtualMotorYPos = ((int)(Common.CScanLength / Common.CScan_VerticalIncrement)) - 1; //-1 for array
                            NumberOfLayers = ReadSettings.Get_Int32(NumberOfLayers, row["Total_Number_of_Layers"]);
                            Common.CurrentCScanLayer_2D = ReadSettings.Get_Int32(Common.CurrentCScanLayer_2D, row["Selected_Layer_Number"]);
                            try
                            {
                                Common.DirectionOfTravelCScan_DuringScan = (Common.ScanTravelDirection)ReadSettings.Get_Int32(0, row["DirectionOfScan"]);
                                if ((int)Common.DirectionOfTravelCScan_DuringScan >= 2) Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Backwards; //Reset this if it is an undefined type
                            }
                            catch (Exception ee)
                            {
                                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Forwards;
                            }
                            try
                            {
                                Common.CurrentCScanLayer_3D_ShowTopAndBottom = ReadSettings.Get_Boolean(Common.CurrentCScanLayer_3D_ShowTopAndBottom, row["ShowTopAndBottom"]);
                                Common.CurrentCScanLayer_3D_Top = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Top, row["CurrentCScanLayer_3D_Top"]);
                                Common.CurrentCScanLayer_3D_Bottom = ReadSettings.Get_Int32(Common.CurrentCScanLayer_3D_Bottom, row["CurrentCScanLayer_3D_Bottom"]);
                                Common.CurrentCScanLayer_3D_Bottom_inverse_data = (Common.DataPolarity)ReadSettings.Get_Int32((int)Common.CurrentCScanLayer_3D_Bottom_inverse_data, row["CurrentCScanLayer_3D_Bottom_inverse_data"]);
                                Common.ApplyTheseSettings(false, false, true, true); //Refresh the drawing in the 3D form
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                Common.MeasurmentColourMax = ReadSettings.Get_Double((int)Common.MeasurmentColourMax, row["ColourRangeIn_mm"]);
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                Common.MeasurmentColourMax = ReadSettings.Get_Double((int)Common.MeasurmentColourMax, row["ColourRangeIn_mm_MAX"]);
                                Common.MeasurmentColourMin = ReadSettings.Get_Double((int)Common.MeasurmentColourMin, row["ColourRangeIn_mm_MIN"]);
                            }
                            catch (Exception ee)
                            {
                            }
                            try
                            {
                                Common.LengthOfScanHeadScanable = (Common.ScanHeadModel)ReadSettings.Get_Int32((int)Common.LengthOfScanHeadScanable, row["ScanHead"]);

                                Common.NumberOfPulses = ReadSettings.Get_Int32(Common.NumberOfPulses, row["NumberOfPulses"]);
                                Common.NumberOfPulsesPerMM = ReadSettings.Get_Int32(Common.NumberOfPulsesPerMM, row["NumberOfPulsesPerMM"]);
                                Common.LengthOfScanHeadTotal = ReadSettings.Get_Int32(Common.LengthOfScanHeadTotal, row["LengthOfScanHeadTotal"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                Common.CScanWidth_ARC_compensation = ReadSettings.Get_Double(Common.CScanWidth_ARC_compensation, row["Scan_Arc_ScanWidth"]);
                                Common.CScanWidth_ARC_distanceRatio = ReadSettings.Get_Double(Common.CScanWidth_ARC_distanceRatio, row["Scan_Arc_Scan_Ratio"]);
                                Common.PipeDiameter = ReadSettings.Get_Double(Common.PipeDiameter, row["PipeDiameter"]);
                                Common.PipeStartScanAngle = ReadSettings.Get_Double(Common.PipeStartScanAngle, row["PipeStartScanAngle"]);
                                Common.PipeScanAngle = ReadSettings.Get_Double(Common.PipeScanAngle, row["PipeScanAngle"]);
                            }
                            catch (Exception ee)
                            {

                            }
                            try
                            {
                                // A failed read leaves compensation at 0 instead of the previous
                                // scan's value.
                                Common.ScanHeadZipCompensation = ReadSettings.Get_Double(Common.ScanHeadZipCompensation, row["ScanHeadZipCompensation"]);
                            }
                            catch (Exception ee)
                            {
                                Common.ScanHeadZipCompensation = 0d;
                            }
                            break;
                        // Any other version, such as 0 or above 8, reads only the base sizes and
                        // increments as floats and forces one layer at index 0.
                        default:
                            row = rows[0];
                            Common.CScanProjectName = ReadSettings.Get_String(Common.CScanProjectName, row["ScanName"]);
                            Common.CScanWidth = ReadSettings.Get_Int32(Common.CScanWidth, row["Scan_Width"]);
                            Common.CScanLength = ReadSettings.Get_Int32(Common.CScanLength, row["Scan_Height"]);
                            Common.CScan_VerticalIncrement = ReadSettings.Get_Float(Common.CScan_VerticalIncrement, row["Scan_Verical_Increment"]);
                            Common.CScan_HorizontalIncrement = ReadSettings.Get_Int32(Common.CScan_HorizontalIncrement, row["Scan_Horizontal_Increment"]);
                            Common.CScan_SaveEveryPosition = ReadSettings.Get_Float(Common.CScan_SaveEveryPosition, row["Scan_SaveEveryPosition"]);
                            Common.CScanVirtualMotorYPos = ((int)(Common.CScanLength / Common.CScan_VerticalIncrement)) - 1; //-1 for array
                            NumberOfLayers = 1;
                            Common.CurrentCScanLayer_2D = 0;
                            break;
                    }
                    
                }
                // Brings the open forms in line with the loaded values: the scan-head picture, the
                // layer options and two radio buttons set opposite to each other from
                // ShowTopAndBottom; exceptions here are ignored.
                try
                {
                    if (Program.ParentForm != null)
                    {
                        if (Program.ParentForm.ChildForm_CScanSettings_Form != null)
                        {
                            Program.ParentForm.ChildForm_CScanSettings_Form.cScanControls1.ChangeRMSPicture(Common.LengthOfScanHeadScanable);
                        }

                        if (Program.ParentForm.ChildForm_CScanForm != null)
                        {
                            Program.ParentForm.ChildForm_CScanForm.SetLayerOptionsEnabled(Common.CurrentCScanLayer_3D_ShowTopAndBottom);
                            if (Common.CurrentCScanLayer_3D_ShowTopAndBottom)
                            {
                                Program.ParentForm.ChildForm_CScanForm.radioButton10.Checked = false;
                                Program.ParentForm.ChildForm_CScanForm.radioButton11.Checked = true;
                            }
                            else
                            {
                                Program.ParentForm.ChildForm_CScanForm.radioButton10.Checked = true;
                                Program.ParentForm.ChildForm_CScanForm.radioButton11.Checked = false;
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                }
            }
            catch (Exception ee)
            {
            }
            // Runs after every call, even when reading failed, using whatever CScanWidth and
            // PipeDiameter hold.
            Utilities.CalculateArcCompensation(Common.CScanWidth, Common.PipeDiameter); 
        }

        /// <summary>
        /// Loads the Cscan from the file. The preamble should be loaded before this is called. Essential for referencing data in Cscan
        /// </summary>
        /// <param name="Filename">Source File</param>
        /// <param name="LoadData">Load the data from the file or keep the preamble only (and Gate from another file)</param>
        public void LoadCScan(string Filename, bool LoadData, bool resetTextboxValues)
        {
            try
            {
                FileName = Filename;
                ClearAreaSelections(); //Clear any selected ares from the file from being loaded

                // Forcing re-initialisation makes LoadPreambleOnly rebuild the columns, so the
                // table is fresh before Common is set from the file.
                IsDatasetInitialized = false;
                LoadPreambleOnly(Filename);
                
                if (resetTextboxValues && Program.ParentForm != null && Program.ParentForm.ChildForm_CScanSettings_Form != null)
                    Program.ParentForm.ChildForm_CScanSettings_Form.cScanControls1.ResetTextBoxValues(); //Reset textboxes when a new file is loaded

                // Settings are applied after the preamble has set Common and before the data
                // buffers are replaced.
                CommonDevices.Analyse.applyAllSettings(true);

                int i;

                // The flag is true again after the preamble, so the same columns are reused; the
                // file is read a second time to get all rows.
                if (!IsDatasetInitialized) InitializeDataset();
                Data_Set.Clear();  //Clear any existing data
                Data_Set.ReadXml(FileName);
                Data_Table.ReadXml(FileName);
                
                DataRow[] rows = Data_Table.Select();
                // A file without rows fails here and the catch reports it as corrupt.
                DataRow row = rows[0];
                byte[] tempArray;
                float[] tempArrayFloat = null;

                // The version set by LoadPreambleOnly picks the decode path; with LoadData false
                // no buffer is touched and only the settings below are applied.
                switch (Common.SaveVersion_Of_CurrentFile) //Load the appropriate data from the file
                {
                    case 1:
                        if (LoadData)
                        {
                            // Version 1 holds a single layer: base64 text to bytes, then four
                            // bytes per float, e.g. 80,000 bytes give 20,000 floats.
                            tempArray = Convert.FromBase64String((string)row["Scan_data"]);
                            #region to load from 64bit encoded
                            tempArrayFloat = new float[tempArray.Length / 4];
                            Conversions.ConvertByteArrayToFloatArray(ref tempArray, ref tempArrayFloat);
                            #endregion
                            if (tempArrayFloat != null)
                            {
                                // The raw, filtered and temporary buffers each get their own
                                // clone, so values changed in one do not appear in the others.
                                RMS.AnalyseData.cScanBuffer = new float[1][]; //Set Analysed Data
                                RMS.AnalyseData.cScanBuffer[0] = (float[])tempArrayFloat.Clone();
                                // Copy the data from the source buffer to the Filtered buffer				// for concurrency    
                                RMS.AnalyseData.cScanBufferFiltered = new float[RMS.AnalyseData.cScanBuffer.Length][];
                                RMS.AnalyseData.cScanBufferFiltered[0] = (float[])tempArrayFloat.Clone();
                                RMS.AnalyseData.cScanBufferFilteredTemp = new float[1][];
                                RMS.AnalyseData.cScanBufferFilteredTemp[0] = (float[])tempArrayFloat.Clone();
                                // The layer selector is refilled only when the C-scan form is
                                // open.
                                if (Program.ParentForm.ChildForm_CScanForm != null) Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(true);
                            }
                        }
                        break;
                    case 2:
                        if (LoadData)
                        {
                            // Versions 2 to 6 and the default size the buffers from NumberOfLayers
                            // as read in the preamble and decode row i into layer i; fewer rows
                            // than layers throws and is reported as corrupt.
                            RMS.AnalyseData.cScanBuffer = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFiltered = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFilteredTemp = new float[NumberOfLayers][];
                            for (i = 0; i < NumberOfLayers; i++)
                            {
                                row = rows[i];
                                tempArray = Convert.FromBase64String((string)row["Scan_data"]);
                                #region to load from 64bit encoded
                                // Float count is bytes / 4 rounded down, so any trailing partial
                                // float is dropped.
                                tempArrayFloat = new float[tempArray.Length / 4];
                                Conversions.ConvertByteArrayToFloatArray(ref tempArray, ref tempArrayFloat);
                                #endregion
                                RMS.AnalyseData.cScanBuffer[i] = (float[])tempArrayFloat.Clone(); //Set Analysed Data
                                                                                                  // Copy the data from the source buffer to the Filtered buffer				// for concurrency    
                                RMS.AnalyseData.cScanBufferFiltered[i] = (float[])tempArrayFloat.Clone();
                                RMS.AnalyseData.cScanBufferFilteredTemp[i] = (float[])tempArrayFloat.Clone();
                            }
                            if (Program.ParentForm.ChildForm_CScanForm != null) Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(true);
                        }
                        break;
                    case 3:
                        if (LoadData)
                        {
                            RMS.AnalyseData.cScanBuffer = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFiltered = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFilteredTemp = new float[NumberOfLayers][];
                            for (i = 0; i < NumberOfLayers; i++)
                            {
                                row = rows[i];
                                tempArray = Convert.FromBase64String((string)row["Scan_data"]);
                                #region to load from 64bit encoded
                                tempArrayFloat = new float[tempArray.Length / 4];
                                Conversions.ConvertByteArrayToFloatArray(ref tempArray, ref tempArrayFloat);
                                #endregion
                                RMS.AnalyseData.cScanBuffer[i] = (float[])tempArrayFloat.Clone(); //Set Analysed Data
                                                                                                  // Copy the data from the source buffer to the Filtered buffer				// for concurrency    
                                RMS.AnalyseData.cScanBufferFiltered[i] = (float[])tempArrayFloat.Clone();
                                RMS.AnalyseData.cScanBufferFilteredTemp[i] = (float[])tempArrayFloat.Clone();
                            }
                            if (Program.ParentForm.ChildForm_CScanForm != null) Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(true);
                        }
                        break;
                    case 4:
                        if (LoadData)
                        {
                            RMS.AnalyseData.cScanBuffer = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFiltered = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFilteredTemp = new float[NumberOfLayers][];
                            for (i = 0; i < NumberOfLayers; i++)
                            {
                                row = rows[i];
                                tempArray = Convert.FromBase64String((string)row["Scan_data"]);
                                #region to load from 64bit encoded
                                tempArrayFloat = new float[tempArray.Length / 4];
                                Conversions.ConvertByteArrayToFloatArray(ref tempArray, ref tempArrayFloat);
                                #endregion
                                RMS.AnalyseData.cScanBuffer[i] = (float[])tempArrayFloat.Clone(); //Set Analysed Data
                                                                                                  // Copy the data from the source buffer to the Filtered buffer				// for concurrency    
                                RMS.AnalyseData.cScanBufferFiltered[i] = (float[])tempArrayFloat.Clone();
                                RMS.AnalyseData.cScanBufferFilteredTemp[i] = (float[])tempArrayFloat.Clone();
                            }
                            if (Program.ParentForm.ChildForm_CScanForm != null) Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(true);
                        }
                        break;
                    case 5:
                        if (LoadData)
                        {
                            RMS.AnalyseData.cScanBuffer = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFiltered = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFilteredTemp = new float[NumberOfLayers][];
                            for (i = 0; i < NumberOfLayers; i++)
                            {
                                row = rows[i];
                                tempArray = Convert.FromBase64String((string)row["Scan_data"]);
                                #region to load from 64bit encoded
                                tempArrayFloat = new float[tempArray.Length / 4];
                                Conversions.ConvertByteArrayToFloatArray(ref tempArray, ref tempArrayFloat);
                                #endregion
                                RMS.AnalyseData.cScanBuffer[i] = (float[])tempArrayFloat.Clone(); //Set Analysed Data
                                                                                                  // Copy the data from the source buffer to the Filtered buffer				// for concurrency    
                                RMS.AnalyseData.cScanBufferFiltered[i] = (float[])tempArrayFloat.Clone();
                                RMS.AnalyseData.cScanBufferFilteredTemp[i] = (float[])tempArrayFloat.Clone();
                            }
                            if (Program.ParentForm.ChildForm_CScanForm != null) Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(true);
                        }
                        break;
                    case 6:
                        if (LoadData)
                        {
                            RMS.AnalyseData.cScanBuffer = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFiltered = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFilteredTemp = new float[NumberOfLayers][];
                            for (i = 0; i < NumberOfLayers; i++)
                            {
                                row = rows[i];
                                tempArray = Convert.FromBase64String((string)row["Scan_data"]);
                                #region to load from 64bit encoded
                                tempArrayFloat = new float[tempArray.Length / 4];
                                Conversions.ConvertByteArrayToFloatArray(ref tempArray, ref tempArrayFloat);
                                #endregion
                                RMS.AnalyseData.cScanBuffer[i] = (float[])tempArrayFloat.Clone(); //Set Analysed Data
                                                                                                  // Copy the data from the source buffer to the Filtered buffer				// for concurrency    
                                RMS.AnalyseData.cScanBufferFiltered[i] = (float[])tempArrayFloat.Clone();
                                RMS.AnalyseData.cScanBufferFilteredTemp[i] = (float[])tempArrayFloat.Clone();
                            }
                            if (Program.ParentForm.ChildForm_CScanForm != null) Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(true);
                        }
                        break;
                    case 7:
                        if (LoadData)
                        {
                            // Version 7 takes the layer count from Common.GateList.Length, which
                            // the gate step in LoadCScanState loads before this call, instead of
                            // the preamble value.
                            NumberOfLayers = Common.GateList.Length;
                            RMS.AnalyseData.cScanBuffer = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFiltered = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFilteredTemp = new float[NumberOfLayers][];
                            for (i = 0; i < NumberOfLayers; i++)
                            {
                                row = rows[i];
                                tempArray = Convert.FromBase64String((string)row["Scan_data"]);
                                #region to load from 64bit encoded
                                tempArrayFloat = new float[tempArray.Length / 4];
                                Conversions.ConvertByteArrayToFloatArray(ref tempArray, ref tempArrayFloat);
                                #endregion
                                RMS.AnalyseData.cScanBuffer[i] = (float[])tempArrayFloat.Clone(); //Set Analysed Data
                                                                                                  // Copy the data from the source buffer to the Filtered buffer				// for concurrency    
                                RMS.AnalyseData.cScanBufferFiltered[i] = (float[])tempArrayFloat.Clone();
                                RMS.AnalyseData.cScanBufferFilteredTemp[i] = (float[])tempArrayFloat.Clone();
                            }
                            if (Program.ParentForm.ChildForm_CScanForm != null) Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(true);
                        }
                        break;
                    case 8:
                        if (LoadData)
                        {
                            // Version 8 uses one layer fewer than the gate list has entries, e.g.
                            // a list of 4 gives 3 layers, each read from its own row.
                            NumberOfLayers = Common.GateList.Length - 1;
                            RMS.AnalyseData.cScanBuffer = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFiltered = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFilteredTemp = new float[NumberOfLayers][];
                            int tempLength;
                            double tempDataLength;
                            for (i = 0; i < NumberOfLayers; i++)
                            {
                                row = rows[i];
                                tempArray = Convert.FromBase64String((string)row["Scan_data"]);
                                tempLength = tempArray.Length;
                                // Expected bytes are rows × columns × 4, truncated once for rows
                                // and once overall; e.g. length 50 and width 100 over spacings of
                                // 0.5 give 100 × 200 × 4 = 80,000, and a horizontal spacing of 0.3
                                // gives 100 × 333.33 × 4, so 133,333 bytes.
                                tempDataLength = Math.Floor(Math.Floor(Common.CScanLength / Common.CScan_VerticalIncrement) * (Common.CScanWidth / Common.CScan_SaveEveryPosition) * 4d);
                                // Longer data is cut to the expected size; shorter data keeps its
                                // own length.
                                if(tempLength > tempDataLength)
                                {
                                    tempLength = (int)tempDataLength;
                                }
                                // Bytes divided by four rounded down, e.g. 133,333 bytes give
                                // 33,333 floats.
                                tempArrayFloat = new float[tempLength / 4];
                                Conversions.ConvertByteArrayToFloatArray(ref tempArray, ref tempArrayFloat);
                                RMS.AnalyseData.cScanBuffer[i] = (float[])tempArrayFloat.Clone(); //Set Analysed Data
                                                                                                  // Copy the data from the source buffer to the Filtered buffer				// for concurrency    
                                RMS.AnalyseData.cScanBufferFiltered[i] = (float[])tempArrayFloat.Clone();
                                RMS.AnalyseData.cScanBufferFilteredTemp[i] = (float[])tempArrayFloat.Clone();
                            }
                            if (Program.ParentForm.ChildForm_CScanForm != null) Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(true);
                        }
                        break;
                    default:
                        // Unknown versions use the preamble's NumberOfLayers, which the default
                        // preamble branch set to 1.
                        if (LoadData)
                        {
                            RMS.AnalyseData.cScanBuffer = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFiltered = new float[NumberOfLayers][];
                            RMS.AnalyseData.cScanBufferFilteredTemp = new float[NumberOfLayers][];
                            for (i = 0; i < NumberOfLayers; i++)
                            {
                                row = rows[i];
                                tempArray = Convert.FromBase64String((string)row["Scan_data"]);
                                #region to load from 64bit encoded
                                tempArrayFloat = new float[tempArray.Length / 4];
                                Conversions.ConvertByteArrayToFloatArray(ref tempArray, ref tempArrayFloat);
                                #endregion
                                RMS.AnalyseData.cScanBuffer[i] = (float[])tempArrayFloat.Clone(); //Set Analysed Data
                                                                                                  // Copy the data from the source buffer to the Filtered buffer				// for concurrency    
                                RMS.AnalyseData.cScanBufferFiltered[i] = (float[])tempArrayFloat.Clone();
                                RMS.AnalyseData.cScanBufferFilteredTemp[i] = (float[])tempArrayFloat.Clone();
                            }
                            if (Program.ParentForm.ChildForm_CScanForm != null) Program.ParentForm.ChildForm_CScanForm.FillComboBoxLayerSelector(true);
                        }
                        break;
                }
                // ApplyTheseSettings runs with every flag true once the buffers are in place.
                Common.ApplyTheseSettings(true, true, true, true);

                // The settings-form steps run only when resetTextboxValues is true and that form
                // is open.
                if (resetTextboxValues && Program.ParentForm != null && Program.ParentForm.ChildForm_CScanSettings_Form != null)
                    Program.ParentForm.ChildForm_CScanSettings_Form.cScanControls1.ApplyALLSettings.Invoke(); //Apply the current settings to the scaning processes

                Common.RefreshCScan = true;
                // In that case the DirectX hold set by LoadCScanState is released here, and the
                // C-scan view is reset to the new grid.
                if (resetTextboxValues && Program.ParentForm != null && Program.ParentForm.ChildForm_CScanSettings_Form != null)
                {
                    //reenable 3d form drawing 
                    Common.StopResetingDirectXDuringInitialisation = false;
                    Common.StopResetingDirectXDuringInitialisation3D = false;

                    //Reset Scroll and Window
                    if (Program.ParentForm.ChildForm_CScanForm != null)
                    {
                        Program.ParentForm.ChildForm_CScanForm.drawCscan1.ResetScrollPosition();
                        Program.ParentForm.ChildForm_CScanForm.drawCscan1.ResetGridSize();
                        Program.ParentForm.ChildForm_CScanForm.drawCscan1.ResetDrawing();
                    }
                }
            }
            catch (Exception ee)
            {
                // Any failure, including invalid base64 text or too few rows, ends here with a
                // warning; buffers already replaced keep their partly filled state.
                MessageBox.Show("Unable to load C-Scan, file is likely to be corrupt.", Common.ApplicationName + ": Load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
