/*
 * Tests of the Scorpion2 window against a simulated robot: a DeviceHost wrapping a TestDevice that
 * connects over TCP to the device manager started by the control. Commands sent by the control are
 * read back from the TestDevice's received list through Last. Messages sent from the device are
 * checked in the control's fields. Setting writes the controller address into the program's
 * .config before Run starts the control, so the control finds the robot at 127.0.0.1. The class
 * joins the ControllerPorts collection, and each test stops its robots in a finally block.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Milabex.Devices;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.Common;
using Milabex.Devices.DeviceMessages;
using Milabex.Devices.Windows;
using RMS_UI;
using Selrodex.SIMS.DeviceManager;
using Tests.Devices;
using Xunit;
using static Tests.RmsProbe.Probe;

namespace Tests.RmsProbe
{
    /// <summary>
    /// The probe window for the Scorpion2: a robot (DeviceHost with a TestDevice) connects to the
    /// device manager service the control starts on 127.0.0.1, on the controller's fixed ports.
    /// </summary>
    [Collection(ControllerPorts.Name)]
    public class ProbeScorpion2Tests
    {
        static DeviceHost Robot(TestDevice Device)
        {
            // The DeviceHost gets a TCP client, null and the device whose received commands the
            // tests read back.
            DeviceHost robot = new DeviceHost(new TcpIpSessionClient(), null, Device);
            // Connects on a pool thread, so this method returns at once and the test can go on
            // waiting in Until while the connection is made.
            Task.Run(() => robot.Connect("127.0.0.1:18745", 20, TimeSpan.FromMilliseconds(100)));
            return robot;
        }

        static T Last<T>(TestDevice Device) where T : class
        {
            // Gives the newest received command of type T, or null while none has arrived, which
            // is the value the Until checks poll on.
            return Device.Received().OfType<T>().LastOrDefault();
        }

        [Fact]
        public void Scorpion2_Connects_Drives_Stops_JoysticksAndSetsTheProbe_AndShowsTheBattery()
        {
            Setting("RMS_UI.Scorpion2ControllerAddress", "127.0.0.1");
            TestDevice device = new TestDevice();
            DeviceHost robot = null;
            try
            {
                Run(RMS_Attached_Device.RMSHead.Scorpion2, control =>
                {
                    Assert.Equal("Scorpion2 Controller", Get<Label>(control, "label_title").Text);
                    robot = Robot(device);
                    Until(() => Get<Label>(control, "labelScorpionStatus").Text == "Scorpion2 Status: Connected", "the Scorpion2 to connect");
                    Until(() => Last<InitialiseDeviceCommand>(device) != null, "the crawler to be initialised");

                    Get<TextBox>(control, "textBox_SC2_ScanDistance").Text = "500";
                    Get<RadioButton>(control, "radioButton_SC2_Backwards").Checked = true;
                    Click(control, "button3D_SC2_Drive");
                    Until(() => Last<SetDevicePositionRelativeCommand>(device) != null, "the drive command");
                    // Backwards with a 500 distance must reach the robot as a relative move of
                    // -500 on X.
                    Assert.Equal(-500, Last<SetDevicePositionRelativeCommand>(device).DeltaPosition.X);
                    Click(control, "button3D_SC2_Stop");
                    Until(() => Last<StopDeviceCommand>(device) != null, "the stop command");

                    Control panel = Get<Control>(control, "joystickPanel_SC2");
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, panel.Width / 2, 1, 0) });
                    Until(() => Last<SetJoystickDriveCommand>(device) != null, "the joystick drive");
                    SetJoystickDriveCommand drive = Last<SetJoystickDriveCommand>(device);
                    // Both motor speeds must stay within plus or minus 255.
                    Assert.True(Math.Abs(drive.MotorSpeeds.LeftMotor) <= 255 && Math.Abs(drive.MotorSpeeds.RightMotor) <= 255);

                    Get<RadioButton>(control, "radioButton_SC2_ProbeDown").Checked = true;
                    Until(() => Last<SetDeviceProbePositionCommand>(device)?.Position == ProbePosition.Down, "the probe to go down");

                    // The battery level travels from the device to the control, the opposite way
                    // to the commands above.
                    device.Send(new BatteryStatusMessage { BatteryLevel = 55 });
                    Until(() => Get<BatteryStatusMessage>(control, "_batteryStatusSC2").BatteryLevel == 55, "the battery level");
                });
            }
            finally
            {
                // Runs even when Run throws. The null check covers a failure before the robot was
                // created.
                robot?.Stop();
            }
        }

        [Fact]
        public void Scorpion2_ReconnectsWhenItsSessionDrops_AndDisconnectsOnRequest()
        {
            Setting("RMS_UI.Scorpion2ControllerAddress", "127.0.0.1");
            DeviceHost first = null, second = null;
            try
            {
                Run(RMS_Attached_Device.RMSHead.Scorpion2, control =>
                {
                    Label status = Get<Label>(control, "labelScorpionStatus");
                    first = Robot(new TestDevice());
                    Until(() => status.Text == "Scorpion2 Status: Connected", "the Scorpion2 to connect");
                    // Stopping the first robot drops its session, and the status must go to Not
                    // Connected before a second robot connects.
                    first.Stop();
                    Until(() => status.Text == "Scorpion2 Status: Not Connected", "the dropped session to be seen");
                    second = Robot(new TestDevice());
                    Until(() => status.Text == "Scorpion2 Status: Connected", "the Scorpion2 to connect again");
                    Click(control, "button3D_SC2_Disconnect");
                    // A disconnect must also clear the control's deviceManagerService field.
                    Until(() => status.Text == "Scorpion2 Status: Not Connected" && Get<object>(control, "deviceManagerService") == null, "the disconnection");
                });
            }
            finally
            {
                first?.Stop();
                second?.Stop();
            }
        }

        [Fact]
        public void Scorpion2_ReportsARobotThatStopsAnsweringAsDisconnected()
        {
            // Builds the service and a Scorpion2 directly, without the window, so that its
            // StatusText can be read.
            var service = new DeviceManagerService(new UdpSessionInitiator());
            service.Load("127.0.0.1");
            var scorpion2 = new RMS_UI.Scorpion.Scorpion2(service);
            // A robot end that introduces itself and then answers nothing, heartbeats included.
            var silent = new TcpIpSessionClient();
            // On connect the client sends only an introduction message carrying its session id and
            // a TestDevice's specification, and answers nothing after that.
            silent.SessionConnected += (_sender, _e) => silent.SendMessage(new DeviceIntroductionMessage { SessionId = silent.SessionId, DeviceSpecification = new TestDevice().DeviceSpecification });
            try
            {
                silent.Connect(RobotSession.Address, 1, TimeSpan.Zero);
                Until(() => scorpion2.StatusText.StartsWith("Session started"), "the session");
                // After the session starts, the silence must end with this exact status text.
                Until(() => scorpion2.StatusText == "Session Disconnected.", "the silent robot to be reported");
            }
            finally
            {
                silent.Stop();
                // Unloading the service after stopping the client leaves the service down for the
                // tests that follow.
                service.Unload();
            }
        }

        /// <summary>Points a setting of the program's .config at Value (the test run's .config).</summary>
        public static void Setting(string Key, string Value)
        {
            // Opens the running program's own .config file.
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            // Removing the key first leaves a single entry that holds Value alone.
            config.AppSettings.Settings.Remove(Key);
            config.AppSettings.Settings.Add(Key, Value);
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
            // RefreshSection makes the next read of appSettings come from the saved file.
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            // Mono keeps the configuration it read first; letting it go makes it read the file again.
            object system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            // Both lookups use null-conditional access, so where these private fields do not exist
            // the step does nothing.
            system?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(system, null);
        }
    }
}
