/*
 * Checks that the multi-channel configuration and the window layout survive a save and a later
 * load. The configuration goes through SaveMultiChannelOptions, which writes from and reads back
 * into the shared Common state. The layout is written to ApplicationState.config when one run of
 * the program closes, and read at the next run. Each layout test deletes that file first and calls
 * RunProgram twice in order, so the first run writes what the second run reads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RMS_UI;
using Tests.RmsUi;
using Xunit;

namespace Tests.RmsFiles
{
    /// <summary>The multi-channel configuration file and the window layout (ApplicationState.config).</summary>
    [Collection("RMS_UI")]
    public class SettingsFileTests
    {
        [Fact]
        public void MultiChannelConfig_RoundTrips_AndAnOlderFileTakesTheDefaultsOfNewerFields()
        {
            // The path is resolved once, so the save, the XML edit and both loads all use the same
            // file.
            string file = Path.GetFullPath("config.rmsconfig");
            CommonEnums.MultiChannelConfig config = new CommonEnums.MultiChannelConfig
            {
                RMS_Probe_Step_in_mm = 2.5f,
                RMS_ScanStyle = Common.ScanStyle.Raster_PaintBrush_Reverse,
                ScanHead = Common.ScanHeadModel.RMS_450,
                RMS_GravityStep_in_mm = 3,
                RMS_CombScanning = Common.CombScanning.Comb_Right_To_Left
            };
            config.InspectionDetails.Client = "Client A";
            // The save takes only the file name and writes whatever
            // Common.MultiChannelConfig_Current_Settings holds, so the configuration must be
            // installed there first.
            Common.MultiChannelConfig_Current_Settings = config;
            // AddGate is set before saving so the check after loading shows that the load leaves
            // it false.
            Common.AddGate = true;
            new SaveMultiChannelOptions().SaveMultiChannelConfig(file);

            // A fresh configuration replaces the saved one, so the equality check can only pass if
            // the load put the saved values back.
            Common.MultiChannelConfig_Current_Settings = new CommonEnums.MultiChannelConfig();
            new SaveMultiChannelOptions().LoadMultiChannelConfig(file);
            Assert.Equal(config, Common.MultiChannelConfig_Current_Settings);
            Assert.False(Common.AddGate);

            XDocument older = XDocument.Load(file);
            // Removing one element stands for a file written before that field existed.
            older.Root.Element("RMS_GravityStep_in_mm").Remove();
            older.Save(file);
            new SaveMultiChannelOptions().LoadMultiChannelConfig(file);
            // The missing field takes Common's default, while a field still in the file keeps its
            // saved value of 2.5.
            Assert.Equal(Common.default_RMS_GravityStep_in_mm, Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_in_mm);
            Assert.Equal(2.5f, Common.MultiChannelConfig_Current_Settings.RMS_Probe_Step_in_mm);
        }

        [Fact]
        public void WindowLayout_SavedOnExit_RestoredAtNextStart_AClosedWindowStaysClosed()
        {
            File.Delete("ApplicationState.config");
            BaseChildForm.WindowRatios saved = new BaseChildForm.WindowRatios();
            MainWindowTests.RunProgram(parent =>
            {
                // The parent gets a known size before the child is placed, so the child's ratios
                // are taken against a fixed parent area.
                parent.WindowState = FormWindowState.Normal;
                parent.ClientSize = new Size(800, 600);
                BaseChildForm aScan, utSettings;
                parent.OpenForm2(CommonWindows.AScan_Attributes, true, out aScan);
                parent.OpenForm2(CommonWindows.UTSettings_Attributes, true, out utSettings);
                aScan.Bounds = new Rectangle(100, 50, 300, 200);
                // The ratios are read while the first run is still open; the second run's ratios
                // are compared against them.
                saved = aScan.WindowRatio;
                // The UT settings window is closed before exit, so the saved layout must record it
                // as closed.
                utSettings.Close();
            });
            Assert.True(File.Exists("ApplicationState.config"));

            MainWindowTests.RunProgram(parent =>
            {
                // Single requires exactly one A-scan window, reopened at start without being asked
                // for.
                AScanForm aScan = parent.MdiChildren.OfType<AScanForm>().Single();
                Assert.True(aScan.Visible);
                BaseChildForm.WindowRatios restored = aScan.WindowRatio;
                double[] difference = { saved.LeftRatio - restored.LeftRatio, saved.TopRatio - restored.TopRatio, saved.WidthRatio - restored.WidthRatio, saved.HeightRatio - restored.HeightRatio };
                // A tolerance of 0.005 allows for rounding when ratios become pixel bounds and
                // back; a LeftRatio off by 0.004 passes, one off by 0.006 fails.
                Assert.All(difference, d => Assert.InRange(d, -0.005, 0.005));
                // A UT settings form may exist, but none may be visible.
                Assert.DoesNotContain(parent.MdiChildren.OfType<UTSettingsForm>(), form => form.Visible);
            });
        }

        [Fact]
        public void WindowLayout_AWindowNeverOpened_OpensAtItsDefaultPlaceAtTheNextStart()
        {
            File.Delete("ApplicationState.config");
            MainWindowTests.RunProgram(parent =>
            {
                BaseChildForm cScan;
                // Only the C-scan window is opened, so the saved layout has no A-scan entry.
                parent.OpenForm2(CommonWindows.CScan_Attributes, true, out cScan);
            });
            MainWindowTests.RunProgram(parent =>
            {
                BaseChildForm aScan;
                parent.OpenForm2(CommonWindows.AScan_Attributes, true, out aScan);
                // Opened in the second run, the A-scan window must land at its default bounds
                // rather than at any stored place.
                Assert.Equal(new Rectangle(0, 0, 520, 320), aScan.Bounds);
            });
        }
    }
}
