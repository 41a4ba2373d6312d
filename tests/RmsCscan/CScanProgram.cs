using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RMS_UI;
using Tests.RmsUi;
using Xunit;

namespace Tests.RmsCscan
{
    /// <summary>
    /// The desktop program run once (Program.Main on a thread of its own, under xvfb-run) with
    /// its C-scan window open from the main window's menu; the tests of the C-scan view run their
    /// steps on its UI thread, one after the other.
    /// </summary>
    public class CScanProgram : IDisposable
    {
        public readonly MDIParent1 Parent;
        private readonly Thread m_Main;

        public CScanProgram()
        {
            Parent = MainWindowTests.StartProgram(out m_Main);
            Run(() => MenuItem("C-Scan").PerformClick());
            Assert.True(Field<bool>(CScan.drawCscan1, "m_Initialised"), "The C-scan view's renderer did not start.");
        }

        public CScanForm CScan { get { return Parent.ChildForm_CScanForm; } }

        /// <summary>The Windows menu's item of that text.</summary>
        public ToolStripMenuItem MenuItem(string Text)
        {
            return ((ToolStripMenuItem)Parent.MainMenuStrip.Items[1]).DropDownItems.Cast<ToolStripMenuItem>().First(i => i.Text == Text);
        }

        /// <summary>Runs the step on the UI thread; what it throws is thrown here.</summary>
        public void Run(Action Step)
        {
            Exception failure = null;
            Parent.Invoke(new Action(() => { try { Step(); } catch (Exception ex) { failure = ex; } }));
            if (failure != null)
                throw new Exception("Step failed", failure);
        }

        /// <summary>
        /// A scan of 200 x 400 mm in 2 mm steps, made through the C-scan settings window, and its
        /// thickness layer (mm): value(column, line).
        /// </summary>
        public void MakeScan(Func<int, int, float> Value)
        {
            MenuItem("C-Scan Settings").PerformClick();
            CScanControls settings = Parent.ChildForm_CScanSettings_Form.cScanControls1;
            Field<TextBox>(settings, "textBoxScanWidth").Text = "200";
            Field<TextBox>(settings, "textBoxScanLength").Text = "400";
            Field<TextBox>(settings, "textBoxHorizontalStep").Text = "2";
            Field<TextBox>(settings, "textBoxVerticalStep").Text = "2";
            Field<TextBox>(settings, "textBoxColourMin").Text = "0";
            Field<TextBox>(settings, "textBoxColourMax").Text = "20";
            Field<ComboBox>(settings, "comboBoxDirection").SelectedIndex = 0;
            Field<Button>(settings, "buttonApply").PerformClick();
            float[] layer = RMS.AnalyseData.cScanBuffer[0];
            for (int i = 0; i < layer.Length; i++)
                layer[i] = Value(i % 100, i / 100);
            CScan.Refresh_Full(true, false, false);
        }

        public static T Field<T>(object Owner, string Name)
        {
            return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Owner);
        }

        public static object Call(object Owner, string Name, params object[] Arguments)
        {
            return Owner.GetType().GetMethod(Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Owner, Arguments);
        }

        /// <summary>
        /// Clicks the buttons of the message boxes that open, in turn (the modal loop keeps this
        /// timer ticking).
        /// </summary>
        public static void Answer(params string[] Buttons)
        {
            int next = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                Button button = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == Buttons[next]);
                if (button == null)
                    return;
                button.PerformClick();
                if (++next == Buttons.Length)
                    timer.Dispose();
            };
            timer.Start();
        }

        public void Dispose()
        {
            Parent.BeginInvoke(new Action(Parent.Close));
            m_Main.Join(10000);
        }
    }

    [CollectionDefinition("RMS_UI C-scan", DisableParallelization = true)]
    public class CScanCollection : ICollectionFixture<CScanProgram>
    {
    }
}
