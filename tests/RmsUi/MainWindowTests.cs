/*
 * Runs the whole desktop program by calling the non-public static Program.Main through reflection,
 * on an STA thread of its own. StartProgram waits for Program.ParentForm to show and finish
 * restoring window states. RunProgram then runs a check on the UI thread with Invoke, closes the
 * window and joins the thread, and rethrows any failure only after that cleanup. Pump lets
 * messages and timers run while a check holds the UI thread. Program.ParentForm and the Common
 * flags are static and shared across runs, which is why StartProgram clears ParentForm first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RMS_UI;
using Xunit;

namespace Tests.RmsUi
{
    /// <summary>
    /// The desktop program's start, child windows, status timer and exit, each run through
    /// Program.Main on a thread of its own (run under xvfb-run).
    /// </summary>
    [Collection("RMS_UI")]
    public class MainWindowTests
    {
        /// <summary>
        /// The log sits next to the executable; the start test deletes it first, so what it reads
        /// comes from this run only.
        /// </summary>
        static readonly string LogFile = Path.Combine(Common.Path_of_Application_Executable, "LOG_BufferLoop.txt");

        /// <summary>
        /// Runs Program.Main on a thread of its own and returns its main window once it shows and
        /// has restored the window layout.
        /// </summary>
        internal static MDIParent1 StartProgram(out Thread main)
        {
            // Cleared so the wait loop below cannot pick up the window of an earlier run.
            Program.ParentForm = null;
            // Main is found with NonPublic and Static binding flags and invoked with no arguments.
            main = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            // Windows Forms needs a single-threaded apartment for the UI thread.
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            // Waits at most 200 rounds of 50 ms, about 10 s, for the window to exist, have a
            // handle and be visible; the assert below only catches a window that was never set.
            for (int i = 0; i < 200 && (Program.ParentForm == null || !Program.ParentForm.IsHandleCreated || !Program.ParentForm.Visible); i++)
                Thread.Sleep(50);
            MDIParent1 parent = Program.ParentForm;
            Assert.NotNull(parent);
            // The window layout is restored while the main window loads, pumping messages as it
            // goes: a step invoked before then would run inside the load.
            while ((bool)parent.Invoke(new Func<bool>(() => Common.LoadingWindowStates)))
                Thread.Sleep(50);
            return parent;
        }

        /// <summary>Runs Program.Main, calls check on the main window's thread once it shows, and returns whether Main ended.</summary>
        internal static bool RunProgram(Action<MDIParent1> check, bool closeAfter = true)
        {
            // The failure is held so the window is still closed and the thread joined before it is
            // rethrown; otherwise Main would keep running into the next test.
            Exception failure = null;
            Thread main;
            MDIParent1 parent = StartProgram(out main);
            try
            {
                // Invoke runs check on the UI thread and blocks until it returns, so an exception
                // from check surfaces here.
                parent.Invoke(new Action(() => check(parent)));
            }
            catch (Exception ex)
            {
                failure = ex;
            }
            // Close is queued with BeginInvoke so it runs on the UI thread; it is skipped when the
            // test closes the program itself or Main has already ended.
            if (closeAfter && main.IsAlive)
                parent.BeginInvoke(new Action(parent.Close));
            // Waits up to 10 s; the result tells the caller whether Main ended in that time.
            bool ended = main.Join(10000);
            if (failure != null)
                throw failure;
            return ended;
        }

        internal static void Pump(int milliseconds)
        {
            // Meant to be called from within a check on the UI thread: DoEvents handles queued
            // messages and timer ticks, with a 20 ms sleep between rounds, so Pump(1600) makes
            // roughly 80 rounds.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void Start_OpensMainWindowWithMenuAndToolStrip_AndLogs()
        {
            File.Delete(LogFile);
            Assert.True(RunProgram(parent =>
            {
                Assert.True(parent.IsMdiContainer);
                // The menu order matters: the tests below take Items[0] as File and Items[1] as
                // Windows.
                Assert.Equal(new[] { "&File", "&Windows", "&Probe" }, parent.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Contains(parent.toolStripButton3, parent.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()));
                Assert.Equal(RMS_Mode.Mantis_Gekko_Edition, SoftwareMode.RMS_StartupMode);
            }));
            // The log must hold the program name from start-up and "closed" from the exit.
            Assert.Contains("RMS_UI", File.ReadAllText(LogFile));
            Assert.Contains("closed", File.ReadAllText(LogFile));
        }

        [Fact]
        public void ChildWindows_OpenFromMenuAndOpenForm2_AndKeepTheirRatios()
        {
            RunProgram(parent =>
            {
                // A normal window state lets the ClientSize set next take effect.
                parent.WindowState = FormWindowState.Normal;
                parent.ClientSize = new System.Drawing.Size(800, 600);
                ToolStripMenuItem windows = (ToolStripMenuItem)parent.MainMenuStrip.Items[1];
                windows.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "UT Settings").PerformClick();
                Assert.IsType<UTSettingsForm>(parent.ChildForm_UTSettingsForm);
                Assert.True(parent.ChildForm_UTSettingsForm.Visible);

                BaseChildForm aScan;
                // Asking twice for the A-scan window gives the same instance, whether or not the
                // second call asks for a new one.
                parent.OpenForm2(CommonWindows.AScan_Attributes, true, out aScan);
                Assert.Same(parent.ChildForm_AScanForm, aScan);
                BaseChildForm again;
                parent.OpenForm2(CommonWindows.AScan_Attributes, false, out again);
                Assert.Same(aScan, again);

                MdiClient client = parent.Controls.OfType<MdiClient>().Single();
                // The window is placed at a quarter of the client area and given half its size, so
                // its left ratio is 0.25, checked to two decimals.
                aScan.Bounds = new System.Drawing.Rectangle(client.ClientSize.Width / 4, client.ClientSize.Height / 4, client.ClientSize.Width / 2, client.ClientSize.Height / 2);
                Assert.Equal(0.25, aScan.WindowRatio.LeftRatio, 2);
                // The parent grows from 800×600 to 1000×800, and Pump gives the layout 200 ms to
                // rescale the child; each check allows 2 px for rounding.
                parent.ClientSize = new System.Drawing.Size(1000, 800);
                Pump(200);
                Assert.InRange(aScan.Left, client.ClientSize.Width / 4 - 2, client.ClientSize.Width / 4 + 2);
                Assert.InRange(aScan.Width, client.ClientSize.Width / 2 - 2, client.ClientSize.Width / 2 + 2);
                Assert.InRange(aScan.Height, client.ClientSize.Height / 2 - 2, client.ClientSize.Height / 2 + 2);
            });
        }

        [Fact]
        public void StatusTimer_InvokesStatusDel_AndSavesAutomaticallyDuringAScan()
        {
            int statusCalls = 0;
            bool savingSeen = false;
            RunProgram(parent =>
            {
                // The original delegate is kept and still called, so status handling goes on while
                // the calls are counted.
                UpdateDelegate status = parent.StatusDel;
                parent.StatusDel = () => { statusCalls++; status(); };
                Action<string> log = Program.LogDebugLine;
                // SavingInProgress is read at the moment "Automatic save" is logged, which shows
                // the flag is set during the save.
                Program.LogDebugLine = text => { if (text == "Automatic save") savingSeen = Program.SavingInProgress; log(text); };
                File.Delete(SaveDefaultSettings.FileName);
                // A zero interval makes the automatic save due on the next timer tick, and DoScan
                // true puts the program into a scan, when the save runs.
                parent.AutomaticSaveInterval = TimeSpan.Zero;
                Common.DoScan = true;
                try
                {
                    Pump(1600);
                }
                finally
                {
                    // DoScan is cleared in finally, so a failing Pump does not leave a scan
                    // flagged for later tests.
                    Common.DoScan = false;
                }
            });
            // The count is checked against a range over the 1600 ms, not against an exact number.
            Assert.InRange(statusCalls, 2, 5);
            Assert.True(savingSeen);
            Assert.False(Program.SavingInProgress);
            Assert.True(File.Exists(SaveDefaultSettings.FileName));
        }

        [Fact]
        public void Exit_ClosesTheProgram()
        {
            Assert.True(RunProgram(parent =>
            {
                ToolStripMenuItem file = (ToolStripMenuItem)parent.MainMenuStrip.Items[0];
                // The click is queued with BeginInvoke so the check returns from Invoke before the
                // program closes; closeAfter is false because the last File item closes the
                // program itself.
                parent.BeginInvoke(new Action(() => file.DropDownItems.Cast<ToolStripItem>().Last().PerformClick()));
            }, closeAfter: false));
            Assert.True(Program.ParentForm.IsDisposed);
        }
    }
}
