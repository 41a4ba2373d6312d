/*
 * Checks saving and loading of scan files, the CSV exports and the timed automatic save, either by
 * driving the desktop program's menus or by calling SaveCScan and SaveGateSettings directly.
 * MakeScan fills the scan buffers and the gate list with values that identify each layer and
 * point, so a loaded scan can be compared with the arrays it returned. RunWithDialogs starts the
 * program and, on a timer, accepts file dialogs and closes and records any other modal window,
 * which lets tests count error messages. Each test gets a new temporary folder, and Dispose writes
 * back every writable public static field of Common and AnalyseData and the gain, then deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RMS_UI;
using Tests.RmsUi;
using Xunit;

namespace Tests.RmsFiles
{
    /// <summary>Scan files (.scan with its side files), the CSV exports and the automatic save, run in the desktop program.</summary>
    [Collection("RMS_UI")]
    public class ScanFileTests : IDisposable
    {
        /// <summary>
        /// A folder with a unique name is made for every test instance, so files written by one
        /// test never meet another test's files.
        /// </summary>
        readonly string m_Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "RmsScans_" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>The program's shared state as the test found it, given back when it ends, for the tests that follow.</summary>
        readonly Dictionary<FieldInfo, object> m_State = typeof(Common).GetFields(BindingFlags.Public | BindingFlags.Static).Concat(typeof(RMS.AnalyseData).GetFields(BindingFlags.Public | BindingFlags.Static))
            .Where(f => !f.IsInitOnly && !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));
        /// <summary>
        /// The gain lives on the device object, not in the static fields saved above, so it is
        /// saved on its own.
        /// </summary>
        readonly float m_Gain = CommonDevices.UTDevice.setGain;

        public void Dispose()
        {
            // Every saved field is written back, including those a test set to new objects, so the
            // next test starts from the state this one found.
            foreach (KeyValuePair<FieldInfo, object> field in m_State)
                field.Key.SetValue(null, field.Value);
            CommonDevices.UTDevice.setGain = m_Gain;
            // Deleted recursively, with every scan and side file a test wrote.
            Directory.Delete(m_Folder, true);
        }

        /// <summary>A scan of Width x Length mm at 1 mm steps: layer l, point i holds l * 100 + i / 2; one gate a layer after gate 0.</summary>
        static float[][] MakeScan(int Layers, int Width, int Length)
        {
            // Width and length are in millimetres. With 1 mm steps and one value per position, a
            // scan has Width * Length points.
            Common.CScanWidth = Width;
            Common.CScanLength = Length;
            Common.CScan_SaveEveryPosition = 1;
            Common.CScan_VerticalIncrement = 1;
            Common.CurrentCScanLayer_2D = 0;
            // Layer 1, point 3 holds 100 + 1.5 = 101.5, so every value shows which layer and point
            // it came from.
            float[][] layers = Enumerable.Range(0, Layers).Select(l => Enumerable.Range(0, Width * Length).Select(i => l * 100 + i / 2f).ToArray()).ToArray();
            // Each buffer gets its own copy, so nothing the program changes in one buffer alters
            // the others or the arrays returned as the expected result.
            RMS.AnalyseData.cScanBuffer = layers.Select(l => (float[])l.Clone()).ToArray();
            RMS.AnalyseData.cScanBufferFiltered = layers.Select(l => (float[])l.Clone()).ToArray();
            RMS.AnalyseData.cScanBufferFilteredTemp = layers.Select(l => (float[])l.Clone()).ToArray();
            // Layers + 1 gates, whose red component is 40 * g: gate 2 is (80, 20, 30), which the
            // round-trip test checks.
            Common.GateList = Enumerable.Range(0, Layers + 1).Select(g => new CommonEnums.Gate { Name = "Gate " + g, Colour = Color.FromArgb(255, 40 * g, 20, 30) }).ToArray();
            return layers;
        }

        /// <summary>
        /// Runs Action in the desktop program (started with no saved window layout) on its UI
        /// thread, accepting each file dialog as it opens and closing any other modal window (a
        /// message box), whose captions it returns.
        /// </summary>
        static List<string> RunWithDialogs(Action<MDIParent1> Action)
        {
            List<string> messages = new List<string>();
            // The saved layout is removed first, so the program does not restore windows from an
            // earlier run while it loads.
            File.Delete("ApplicationState.config");
            MainWindowTests.RunProgram(parent =>
            {
                // A UI-thread timer is needed because a modal dialog blocks the action that opened
                // it. Every 100 ms the timer finds whatever modal forms are open.
                System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 100 };
                watch.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        // File dialogs are picked out by their type name and accepted through
                        // their default button. Any other modal form has its caption recorded and
                        // is closed.
                        if (form.GetType().FullName.Contains("CommonDialog"))
                            form.AcceptButton.PerformClick();
                        else
                        {
                            messages.Add(form.Text);
                            form.Close();
                        }
                    }
                };
                watch.Start();
                try
                {
                    Action(parent);
                }
                finally
                {
                    // The timer is disposed even if the action throws, so it stops closing windows
                    // once the test is done.
                    watch.Dispose();
                }
            });
            return messages;
        }

        static void Click(MDIParent1 Parent, string Text, int Menu = 0)
        {
            // Menu is the index of the top-level menu. The item is matched by its text with the
            // access-key ampersands removed, and Single throws unless exactly one item matches.
            ToolStripMenuItem menu = (ToolStripMenuItem)Parent.MainMenuStrip.Items[Menu];
            menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", "") == Text).PerformClick();
        }

        [Fact]
        public void SaveScan_ThenOpenScan_FromTheFileMenu_RoundTripsLayersParametersAndSideFiles()
        {
            List<string> messages = RunWithDialogs(parent =>
            {
                // Two layers of a 4 by 3 scan, 12 points each, saved in the Backwards direction
                // with inspection details and a gain that are checked after loading.
                float[][] layers = MakeScan(2, 4, 3);
                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Backwards;
                Common.InspectionDetails = new CommonEnums.InspectionDetails { Client = "Client A", Plate = "P7" };
                Common.SaveAScanData_TempFile = Path.Combine(m_Folder, "capture.tmp");
                File.WriteAllText(Common.SaveAScanData_TempFile, "a-scans");
                Common.SaveAScanReProcessedData_TempFile = Path.Combine(m_Folder, "reprocessed.tmp");
                File.WriteAllText(Common.SaveAScanReProcessedData_TempFile, "reprocessed");
                CommonDevices.UTDevice.setGain = 52.5f;
                Common.DefaultDirectory_ScanResults = m_Folder;
                Common.CScanProjectName = "job1";
                // Saving goes to the default results folder under the project name, and writes the
                // scan file plus the six side files checked next.
                Click(parent, "Save Scan...");
                foreach (string extension in new[] { ".scan", ".ascan", ".ascanp", ".gates", ".ut", ".inspection", ".colour" })
                    Assert.True(File.Exists(Path.Combine(m_Folder, "job1" + extension)), extension);

                // Before opening, every saved value is overwritten with something different, so
                // each assertion after the load proves that value came back from the files.
                MakeScan(1, 9, 9);
                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Forwards;
                Common.InspectionDetails = new CommonEnums.InspectionDetails();
                CommonDevices.UTDevice.setGain = 10;
                Click(parent, "Open Scan...");

                Assert.Equal(4, Common.CScanWidth);
                Assert.Equal(3, Common.CScanLength);
                Assert.Equal(Common.ScanTravelDirection.Backwards, Common.DirectionOfTravelCScan_DuringScan);
                Assert.Equal(layers, RMS.AnalyseData.cScanBuffer);
                Assert.Equal(new[] { "Gate 0", "Gate 1", "Gate 2" }, Common.GateList.Select(g => g.Name));
                Assert.Equal(Color.FromArgb(255, 80, 20, 30).ToArgb(), Common.GateList[2].Colour.ToArgb());
                Assert.Equal("P7", Common.InspectionDetails.Plate);
                Assert.Equal(52.5f, CommonDevices.UTDevice.setGain);
                // After loading, the program's A-scan temporary paths point at the loaded side
                // files.
                Assert.Equal(Path.Combine(m_Folder, "job1.ascan"), Common.SaveAScanData_TempFile);
                Assert.Equal(Path.Combine(m_Folder, "job1.ascanp"), Common.SaveAScanReProcessedData_TempFile);

                // With the C-scan window closed and its settings window open, the scan still opens.
                Assert.Null(parent.ChildForm_CScanForm);
                Click(parent, "C-Scan Settings", 1);
                Click(parent, "Open Scan...");
                Assert.Equal(layers, RMS.AnalyseData.cScanBuffer);

                // A side file that cannot be written (a link into a missing folder) is reported.
                System.Diagnostics.Process.Start("ln", "-s \"" + Path.Combine(m_Folder, "missing", "a") + "\" \"" + Path.Combine(m_Folder, "job2.ascan") + "\"").WaitForExit();
                Common.CScanProjectName = "job2";
                Click(parent, "Save Scan...");
            });
            // Exactly one message box appeared, the one reporting that failed save.
            Assert.Single(messages);
        }

        /// <summary>A forward and a backward area export of a 4 x 3 scan whose first cell is 0, in a comma-decimal culture.</summary>
        [Fact]
        public void AreaAndLayerCSV_ForwardsAndBackwards_KeepEveryRowLabelAndInvariantNumbers()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as the decimal mark, which would clash with the comma
            // separator unless the export writes invariant numbers.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Common.MeasurmentDisplayType = Common.Measurment.Millimeters;
                MakeScan(1, 4, 3);
                // Point 1 is set in both buffers to 1.25; point 0 is already 0.
                RMS.AnalyseData.cScanBuffer[0][1] = RMS.AnalyseData.cScanBufferFiltered[0][1] = 1.25f;
                string file = Path.Combine(m_Folder, "area.csv");
                Rectangle area = new Rectangle(0, 0, 4, 2);
                new SaveCScan { FileName = file }.dataAreaToCSV(area, Common.ScanTravelDirection.Backwards, 0, 5, ",");
                Assert.Equal(new[] { "X inc:,1", "Y inc:,1", "Units:,mm", "", "Axes,0.000,1.000,2.000,3.000",
                    "0.000,,1.25,1,1.5", "1.000,2,2.5,3,3.5", "2.000,4,4.5,5,0" }, File.ReadAllLines(file));

                new SaveCScan { FileName = file }.dataAreaToCSV(area, Common.ScanTravelDirection.Forwards, 0, 5, ",");
                Assert.Equal(new[] { "Axes,0.000,1.000,2.000,3.000", "2.000,4.000,4.500,5.000,0", "1.000,2.000,2.500,3.000,3.500", "0.000,0.000,1.250,1.000,1.500" },
                    File.ReadAllLines(file).Skip(4));

                // The whole scan is written as one row per line, 4 values each, with no header,
                // running up to point 11's value of 5.5.
                new SaveCScan { FileName = file }.dataToCSV();
                Assert.Equal(new[] { "0.000,1.250,1.000,1.500", "2.000,2.500,3.000,3.500", "4.000,4.500,5.000,5.500" }, File.ReadAllLines(file));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AutomaticSave_WhileAScanRuns_WritesTheScanAndItsGates_UnlessPaused()
        {
            string autoSave = Path.Combine(m_Folder, "AutoSave");
            float[][] layers = null;
            List<string> messages = RunWithDialogs(parent =>
            {
                layers = MakeScan(2, 5, 4);
                Common.DefaultDirectory_AutoSave = Path.Combine(m_Folder, "auto") + Path.DirectorySeparatorChar;
                // A zero interval lets the save fire at once. The automatic save works only while
                // DoScan is set.
                parent.AutomaticSaveInterval = TimeSpan.Zero;
                Common.DoScan = true;
                try
                {
                    Common.PauseAutomaticSave = true;
                    // While paused, 700 ms of message pumping must not create the save folder.
                    MainWindowTests.Pump(700);
                    Assert.False(Directory.Exists(Common.DefaultDirectory_AutoSave));
                    Common.PauseAutomaticSave = false;
                    MainWindowTests.Pump(700);
                }
                finally
                {
                    Common.DoScan = false;
                }
                // The buffers are replaced with a different scan before loading, so the comparison
                // below can only pass with the saved data.
                MakeScan(1, 9, 9);
                new SaveGateSettings().LoadGateSettings(Path.Combine(Common.DefaultDirectory_AutoSave, "AutoSave.gates"));
                new SaveCScan().LoadCScan(Path.Combine(Common.DefaultDirectory_AutoSave, "AutoSave.scan"), true, false);
            });
            Assert.Empty(messages);
            Assert.Equal(5, Common.CScanWidth);
            Assert.Equal(layers, RMS.AnalyseData.cScanBuffer);
        }

        /// <summary>Scan files of older versions: a version-1 file, a version-3 file without a direction, a version-8 file with more data than its size.</summary>
        [Fact]
        public void OlderAndOddScanFiles_LoadAsTheirVersionsDescribe()
        {
            string file = Path.Combine(m_Folder, "old.scan");
            List<string> messages = RunWithDialogs(parent =>
            {
                MakeScan(1, 9, 9);
                // A version-1 file, 2 by 2 mm, loads as one layer of its four values.
                File.WriteAllText(file, ScanFile(Row(1, 2, 2, "", 1, 2, 3, 4)));
                new SaveCScan().LoadCScan(file, true, false);
                Assert.Equal(new[] { new float[] { 1, 2, 3, 4 } }, RMS.AnalyseData.cScanBuffer);

                MakeScan(2, 9, 9);

                Common.DirectionOfTravelCScan_DuringScan = Common.ScanTravelDirection.Backwards;
                string layerCount = "<Total_Number_of_Layers>2</Total_Number_of_Layers><Selected_Layer_Number>1</Selected_Layer_Number>";
                // Two version-3 rows each give a 2 by 1 layer. The file names no direction, and
                // the load is expected to reset the direction to Forwards.
                File.WriteAllText(file, ScanFile(Row(3, 2, 1, layerCount, 5, 6), Row(3, 2, 1, layerCount, 7, 8)));
                new SaveCScan().LoadCScan(file, true, false);
                Assert.Equal(new[] { new float[] { 5, 6 }, new float[] { 7, 8 } }, RMS.AnalyseData.cScanBuffer);
                Assert.Equal(Common.ScanTravelDirection.Forwards, Common.DirectionOfTravelCScan_DuringScan);

                // Two empty gate slots are set before the version-8 load.
                Common.GateList = new CommonEnums.Gate[2];
                // Six values in a 2 by 2 scan: only the first four are loaded.
                File.WriteAllText(file, ScanFile(Row(8, 2, 2, "", 1, 2, 3, 4, 5, 6)));
                new SaveCScan().LoadCScan(file, true, false);
                Assert.Equal(new[] { new float[] { 1, 2, 3, 4 } }, RMS.AnalyseData.cScanBuffer);
            });
            Assert.Empty(messages);
        }

        static string ScanFile(params string[] Rows)
        {
            // Wraps the rows in the root element the scan loader reads.
            return "<CScan_Information_To_save>" + string.Concat(Rows) + "</CScan_Information_To_save>";
        }

        /// <summary>A row of a scan file of that version and size (mm, 1 mm steps) holding Values.</summary>
        static string Row(int Version, int Width, int Length, string More, params float[] Values)
        {
            // The values are stored as the bytes BitConverter gives each float, four per value,
            // encoded in Base64. More adds any extra elements, such as layer counts, ahead of the
            // data.
            return "<CScan_Data><SaveVersion>" + Version + "</SaveVersion><Scan_Width>" + Width + "</Scan_Width><Scan_Height>" + Length + "</Scan_Height>"
                + "<Scan_Verical_Increment>1</Scan_Verical_Increment><Scan_Horizontal_Increment>1</Scan_Horizontal_Increment><Scan_SaveEveryPosition>1</Scan_SaveEveryPosition>" + More
                + "<Scan_data>" + Convert.ToBase64String(Values.SelectMany(BitConverter.GetBytes).ToArray()) + "</Scan_data></CScan_Data>";
        }
    }
}
