using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RMS_UI;
using RMS_UI.Forms;
using RMSScanner;
using Xunit;

namespace Tests.RmsUsb
{
    /// <summary>
    /// The tests of the scanner share CommonDevices and Common's flags, so they run by themselves.
    /// </summary>
    [CollectionDefinition("RMS scanner", DisableParallelization = true)]
    public class ScannerCollection : ICollectionFixture<ScannerFixture>
    {
    }

    /// <summary>
    /// One stand-in scanner plugged in under the crawler's and the control box's serial numbers,
    /// reached by CommonDevices' RMScrawler and RMSbox as the program reaches it.
    /// </summary>
    public class ScannerFixture
    {
        public readonly Scanner Scanner = new Scanner();

        public ScannerFixture()
        {
            if (Program.LogDebugLine == null)
                Program.LogDebugLine = text => { };
            if (Program.LogDebugText == null)
                Program.LogDebugText = text => { };
            CommonDevices.RMScrawler.Reconnect();
            CommonDevices.RMSbox.Reconnect();
        }

        /// <summary>Plugged in, a 600 mm head at zero, nothing moving, and the shared flags as at start.</summary>
        public void Reset()
        {
            Scanner.Present = true;
            Scanner.HeadLength = 600;
            Common.USB_Available = Common.RMS_Available = Common.UT_Clock_Available = true;
            Common.RMSinUSE = Common.DoScan = Common.DisengageSensors = Common.StillCalibrating = Common.Single_Run_Running = false;
            Common.MotorCalibration_MotorRatio = 1;
            Common.MeasurmentDisplayType = Common.Measurment.Millimeters;
            CommonDevices.RMScrawler.Ready();
            CommonDevices.RMSbox.Ready();
            CommonDevices.RMScrawler.Resethead();
            CommonDevices.RMScrawler.DoZeroReset();
            Common.Direction = Common.ScanDirection.LeftToRight;
        }

        /// <summary>Waits until the crawler reports anything but Busy.</summary>
        public void WaitIdle()
        {
            Assert.True(CommonDevices.RMScrawler.WaitReady(10000));
        }

        /// <summary>Runs action on a thread of its own with a message queue, as the program's window thread.</summary>
        public static void OnUiThread(Action action)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(30000), "the UI thread did not finish");
            if (failure != null)
                throw new Exception("on the UI thread", failure);
        }

        /// <summary>
        /// From now on, on this thread, each touch message box that opens is answered with the named
        /// button; its messages are collected.
        /// </summary>
        public static List<string> Answer(string button)
        {
            List<string> messages = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (MessageFormTouch box in Application.OpenForms.OfType<MessageFormTouch>().Where(f => f.Visible && !f.InvokeRequired).ToList())
                {
                    messages.Add(box.Controls.Find("label_Message", true)[0].Text);
                    ((Button)box.Controls.Find(button, true)[0]).PerformClick();
                }
            };
            timer.Start();
            return messages;
        }
    }

    /// <summary>Tests on the shared scanner, each started from ScannerFixture.Reset.</summary>
    public abstract class ScannerTests
    {
        protected readonly ScannerFixture m_Fixture;
        protected readonly Scanner m_Scanner;

        protected ScannerTests(ScannerFixture fixture)
        {
            m_Fixture = fixture;
            m_Scanner = fixture.Scanner;
            fixture.Reset();
        }
    }
}
