/*
 * Holds the shared device fixtures. A collection runs one at a time the tests that bind the
 * controller's fixed ports. TestDevice records each command and answers only some of them.
 * RobotSession starts a controller first, then connects a DeviceHost robot to it over loopback,
 * and blocks until the controller's broker reports DeviceConnected. Wait polls a condition and
 * fails the test once the deadline passes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Milabex.Devices;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using Milabex.Devices.Windows;
using Selrodex.SIMS.DeviceManager;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// The controller's ports 18745/18746 are constants, so every test that opens them runs alone.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class ControllerPorts
    {
        public const string Name = "Controller ports";
    }

    /// <summary>
    /// A device for the tests: records each command, answers GetDeviceCalibration with 1000,50,
    /// holds the command worker while Gate is reset, and stays silent otherwise.
    /// </summary>
    public class TestDevice : IAcquisitionDevice
    {
        /// <summary>
        /// Parsed in the constructor: one parameter group with a numeric and a list parameter, and
        /// one analogue output control.
        /// </summary>
        public const string Spec = "<DeviceSpecification><DeviceHeader><DeviceName>TestRobot</DeviceName><DeviceId>TR-1</DeviceId>"
            + "<MinimumProtocolVersionSupported>3</MinimumProtocolVersionSupported><FirmwareVersion Id=\"Host\" VersionNumber=\"1.2\" ReleaseDate=\"2020-05-04\" /></DeviceHeader>"
            + "<DeviceParameters><DeviceParameterGroup Key=\"Drive\" Name=\"Drive\"><DeviceParameter Key=\"Speed\" Value=\"5\" />"
            + "<DeviceParameter Key=\"Mode\" Value=\"A\"><DeviceParameter.ListValues><ListValue Key=\"A\" Name=\"Auto\" /><ListValue Key=\"M\" Name=\"Manual\" /></DeviceParameter.ListValues></DeviceParameter>"
            + "</DeviceParameterGroup></DeviceParameters>"
            + "<DeviceControls><DeviceControlGroup Key=\"Lights\" Name=\"Lights\"><OutputAnalogue Key=\"Led\" Max=\"9\" /></DeviceControlGroup></DeviceControls></DeviceSpecification>";

        /// <summary>
        /// The command worker adds entries while tests read them, so every access takes the list's
        /// lock.
        /// </summary>
        public readonly List<IDeviceCommand> Commands = new List<IDeviceCommand>();
        /// <summary>
        /// Starts set; a test that resets it holds ProcessCommand for up to 5 s, after which the
        /// command is processed anyway.
        /// </summary>
        public readonly ManualResetEventSlim Gate = new ManualResetEventSlim(true);
        /// <summary>
        /// Decides the success of each firmware update; by default every update fails.
        /// </summary>
        public Func<IDeviceCommand, bool> Firmware = _command => false;

        public TestDevice()
        {
            DeviceSpecification = ReadSpecification(Spec);
        }

        public event EventHandler<DeviceMessageEventArgs> OnDeviceMessage;

        public DeviceSpecification DeviceSpecification { get; }

        public static DeviceSpecification ReadSpecification(string _xml)
        {
            var specification = new DeviceSpecification();
            specification.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(_xml)));
            return specification;
        }

        public void ProcessCommand(IDeviceCommand _command)
        {
            Gate.Wait(5000);
            lock (Commands)
                Commands.Add(_command);
            if (_command is GetDeviceCalibrationCommand)
                Send(new DeviceCommandResponseMessage { CommandId = _command.CommandId, Success = true, ResultData = new[] { 1000.0, 50.0 } });
            if (_command is UpdateFirmwareCommand)
                Send(new DeviceCommandResponseMessage { CommandId = _command.CommandId, Success = Firmware(_command) });
        }

        public void Send(IDeviceMessage _message)
        {
            // With no subscriber, the message is dropped.
            OnDeviceMessage?.Invoke(this, new DeviceMessageEventArgs(_message));
        }

        public IDeviceCommand[] Received()
        {
            // Returns a snapshot copy, so callers can inspect it while more commands arrive.
            lock (Commands)
                return Commands.ToArray();
        }
    }

    /// <summary>
    /// A controller (DeviceManagerService with UdpSessionInitiator, loaded on 127.0.0.1) and a robot
    /// (DeviceHost with TcpIpSessionClient and a TestDevice) joined in one session.
    /// </summary>
    public sealed class RobotSession : IDisposable
    {
        /// <summary>
        /// The controller's loopback address and its fixed port.
        /// </summary>
        public const string Address = "127.0.0.1:18745";

        public DeviceManagerService Controller;
        public readonly TestDevice Device = new TestDevice();
        public readonly TcpIpSessionClient Client = new TcpIpSessionClient();
        public readonly DeviceHost Robot;
        /// <summary>
        /// Filled from the broker's callback, which is why the add takes the lock.
        /// </summary>
        public readonly List<Guid> Connected = new List<Guid>();

        public RobotSession(int _numberOfRetries = 1)
        {
            // The host is built with the client and device before the controller starts, but it
            // does not connect until the controller has loaded.
            Robot = new DeviceHost(Client, null, Device);
            StartController();
            // Retries the connection _numberOfRetries times, 50 ms apart.
            Robot.Connect(Address, _numberOfRetries, TimeSpan.FromMilliseconds(50));
            Wait.Until(() => Connected.Count == 1, "the robot's session");
        }

        public Guid SessionId => Client.SessionId;

        public void StartController()
        {
            Controller = new DeviceManagerService(new UdpSessionInitiator());
            Controller.Load("127.0.0.1");
            // Each DeviceConnected message adds its session id, which the constructor waits for.
            Controller.MessageBroker.Subscribe(DeviceMessageType.DeviceConnected, (_sessionId, _message) =>
            {
                lock (Connected)
                    Connected.Add(_sessionId);
            });
        }

        public void Dispose()
        {
            // The robot stops before the controller unloads; the controller is unloaded only if
            // one was started.
            Robot.Stop();
            Controller?.Unload();
        }
    }

    public static class Wait
    {
        /// <summary>
        /// Checks the condition, then fails through Assert once the deadline has passed, and
        /// otherwise sleeps 10 ms. A condition that holds on the first check returns at once.
        /// </summary>
        public static void Until(Func<bool> _condition, string _what, int _milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(_milliseconds);
            while (!_condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + _what);
                Thread.Sleep(10);
            }
        }
    }
}
