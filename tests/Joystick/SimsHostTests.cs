using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Milabex.Devices.DeviceMessages;
using Milabex.Devices.Windows;
using Selrodex.SIMS.DeviceManager;
using Selrodex.SIMS.Devices.Joystick;
using Tests.Robot;
using Xunit;

namespace Tests.Joystick
{
    /// <summary>
    /// The SIMS host example: both modules load, the robot's host program connects, both unload.
    /// The controller listens on its fixed port 18745, so the test runs alone.
    /// </summary>
    [Collection(Tests.Devices.ControllerPorts.Name)]
    public class SimsHostTests
    {
        [Fact]
        public void TheExampleLoadsBothModulesTakesTheRobotAndUnloads()
        {
            using (var container = SimsHost.Program.BuildContainer())
            {
                var services = SimsHost.Program.Load(container, "127.0.0.1");
                var manager = services.OfType<DeviceManagerService>().Single();
                Assert.Single(services.OfType<JoystickService>());
                var connected = new ManualResetEventSlim();
                manager.MessageBroker.Subscribe(DeviceMessageType.DeviceConnected, (_id, _message) => connected.Set());
                try
                {
                    using (new RobotRun(_controllerPort: UdpSessionInitiator.SESSION_INITIATION_PORT))
                    {
                        Assert.True(connected.Wait(RobotRun.Timeout), "no robot session");
                        Assert.Equal("Scorpion", manager.DeviceManager.ListDevices().Single().DeviceSpecification.DeviceName);
                    }
                }
                finally
                {
                    // Unloading in finally releases the fixed port even when an assertion above
                    // fails.
                    SimsHost.Program.Unload(services);
                }
                // A refused connection raises SocketException, which shows Unload closed the
                // listener on the session initiation port.
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", UdpSessionInitiator.SESSION_INITIATION_PORT));
            }
        }
    }
}
