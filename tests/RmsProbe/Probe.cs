using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RMS_UI;
using RMS_UI.Forms;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using Tests.RmsUi;
using Xunit;

namespace Tests.RmsProbe
{
    /// <summary>
    /// Runs the desktop program with the probe window open over the stand-in scanner, and reaches
    /// into the probe control the way its own handlers do.
    /// </summary>
    static class Probe
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Where the probe control's autosave goes in these tests.</summary>
        public static readonly string AutoSaveFolder = Path.Combine(Path.GetTempPath(), "RmsProbeAutoSave");

        /// <summary>The RMS scanner on the FTDI channels RMS_MCA and RMS_MCB, a new one for each Run.</summary>
        public static RMSScanner.Scanner Scanner;

        /// <summary>
        /// Runs Program.Main, opens the probe window for Device over a fitted 600 mm head and runs
        /// Check with its control on the window's thread; the program closes afterwards.
        /// </summary>
        public static void Run(RMS_Attached_Device.RMSHead Device, Action<RMS_Mantis_Gekko_Control> Check)
        {
            // The program's shared state, put back afterwards for the other parts' tests.
            FieldInfo[] shared = typeof(Common).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
            object[] before = shared.Select(f => f.GetValue(null)).ToArray();
            Scanner = new RMSScanner.Scanner();
            CommonDevices.RMScrawler.Close();
            CommonDevices.RMSbox.Close();
            CommonDevices.RMScrawler.Reconnect();
            CommonDevices.RMSbox.Reconnect();
            Common.DefaultDirectory_AutoSave = Directory.CreateDirectory(AutoSaveFolder).FullName + Path.DirectorySeparatorChar;
            Common.DoScan = false;
            Common.PauseScan = false;
            Common.USB_Available = Common.RMS_Available = false;
            Select_Attached_Head.Instance.ConnectedHead = Select_Attached_Head.CrawlerHead.None;
            Common.MotorCalibration_MotorRatio = 1;
            Common.MeasurmentDisplayType = Common.Measurment.Millimeters;
            Common.RMSinUSE = Common.DisengageSensors = Common.StillCalibrating = Common.DoCalibration = Common.DoingZeroReset = false;
            Common.JoystickInUse = Common.GetDataFlag = Common.TractorsMoving = Common.CheckingDeviceExistence = false;
            bool closed = MainWindowTests.RunProgram(parent =>
            {
                RMS_Attached_Device.Instance.ConnectedModelType = Device;
                BaseChildForm form;
                parent.OpenForm2(CommonWindows.PaintBrushProbeScanning_Attributes, true, out form);
                RMS_Mantis_Gekko_Control control = ((RMSPaintBrushProbeForm)form).rms_Mantis_Gekko_Control;
                Until(() => control.StatusDel != null && (Device == RMS_Attached_Device.RMSHead.Scorpion2 || Common.RMS_Available), "the probe control to load and see the scanner");
                try
                {
                    Check(control);
                }
                finally
                {
                    Common.DoScan = false;
                    Common.PauseScan = false;
                    // The control's touch dialogs stay among the open forms once answered; the
                    // other RMS_UI tests look at those.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f is MessageFormTouch || f is MessageFormTouchCheckList || f is MessageFormTouchPicture).ToArray())
                        dialog.Dispose();
                }
            });
            for (int i = 0; i < shared.Length; i++)
                shared[i].SetValue(null, before[i]);
            Assert.True(closed, "the program to close");
            // The next user of the scanner opens the channels afresh, on the scanner it plugs in.
            CommonDevices.RMScrawler.Close();
            CommonDevices.RMSbox.Close();
        }

        /// <summary>Pumps the window's messages until Condition holds; fails after Milliseconds.</summary>
        public static void Until(Func<bool> Condition, string What, int Milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(Milliseconds);
            while (!Condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + What);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Pump(int Milliseconds)
        {
            MainWindowTests.Pump(Milliseconds);
        }

        public static T Get<T>(object Owner, string Name)
        {
            FieldInfo field = Owner.GetType().GetField(Name, Any);
            if (field != null)
                return (T)field.GetValue(Owner);
            return (T)Owner.GetType().GetProperty(Name, Any).GetValue(Owner);
        }

        public static void Set(object Owner, string Name, object Value)
        {
            FieldInfo field = Owner.GetType().GetField(Name, Any);
            if (field != null)
                field.SetValue(Owner, Value);
            else
                Owner.GetType().GetProperty(Name, Any).SetValue(Owner, Value);
        }

        public static object Call(object Owner, string Name, params object[] Arguments)
        {
            try
            {
                return Owner.GetType().GetMethods(Any).First(m => m.Name == Name && m.GetParameters().Length == Arguments.Length).Invoke(Owner, Arguments);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Clicks the control named Name of the probe control, through its Click event.</summary>
        public static void Click(object Owner, string Name)
        {
            Control control = Get<Control>(Owner, Name);
            typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Answers every touch dialog that opens from now until Dispose: with its first button
        /// (OK, Yes) when First, else its second. The messages shown collect in Shown.
        /// </summary>
        public sealed class DialogAnswers : IDisposable
        {
            public readonly List<string> Shown = new List<string>();
            readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer { Interval = 50 };
            /// <summary>Dialogs answered that have not closed yet (a dialog can be shown again).</summary>
            readonly HashSet<Form> m_Answered = new HashSet<Form>();

            public DialogAnswers(bool First)
            {
                m_Timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!form.Visible || !form.Modal || m_Answered.Contains(form))
                            continue;
                        if (!(form is MessageFormTouch || form is MessageFormTouchCheckList || form is MessageFormTouchPicture))
                        {
                            // Another part's plain message box: noted and closed.
                            if (form.GetType().Name == "MessageBoxForm")
                            {
                                Shown.Add(form.Text);
                                form.DialogResult = DialogResult.OK;
                            }
                            continue;
                        }
                        if (m_Answered.Add(form))
                            form.VisibleChanged += (o, a) => m_Answered.Remove(form);
                        Label message = Get<Label>(form, form is MessageFormTouchCheckList ? "label_Question" : "label_Message");
                        Shown.Add(message.Text);
                        // Pressed as a user presses it: only an enabled, visible button answers.
                        Button second = Get<Button>(form, "button_2");
                        (!First && second.Visible ? second : Get<Button>(form, "button_1")).PerformClick();
                    }
                };
                m_Timer.Start();
            }

            public void Dispose()
            {
                m_Timer.Dispose();
            }
        }
    }
}
