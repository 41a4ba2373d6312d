/*
 * Tests that a robot's DeviceHost finds a controller on the loopback address. The first test
 * starts a UdpSessionInitiator by itself and queries the host's UDP discovery client twice: once
 * while the initiator listens and once after it stops. The second test loads a whole
 * DeviceManagerService and runs a robot process that has no reachable default server. It then
 * waits for the controller's DeviceConnected message. Being in the ControllerPorts collection,
 * these tests never run in parallel with others that use the controller's port.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Milabex.Devices;
using Milabex.Devices.DeviceMessages;
using Milabex.Devices.Windows;
using Selrodex.SIMS.DeviceManager;
using Tests.Robot;
using Xunit;

namespace Tests.Devices
{
    [Collection(ControllerPorts.Name)]
    public class DiscoveryTests
    {
        [Fact]
        public async Task TheRobotFindsAListeningControllerAndNothingOnceItStops()
        {
            var initiator = new UdpSessionInitiator();
            var robot = new DeviceHost(new TcpIpSessionClient(), new UdpDiscoveryClient(new[] { "127.0.0.1" }, TimeSpan.FromMilliseconds(300)), new TestDevice());
            initiator.StartWithIP("127.0.0.1");
            try
            {
                Assert.Equal(new[] { "127.0.0.1:18745" }, (await robot.GetAvailableZENRITIXHosts()).ToArray());
            }
            finally
            {
                // Stopping in finally frees the port even when the assertion fails, and the empty
                // result checked next depends on the initiator having stopped.
                initiator.Stop();
            }

            Assert.Empty(await robot.GetAvailableZENRITIXHosts());
        }

        [Fact]
        public void TheRobotHostConnectsToAControllerItFindsWhenItsDefaultServerNamesNone()
        {
            var controller = new DeviceManagerService(new UdpSessionInitiator());
            controller.Load("127.0.0.1");
            var connected = new ManualResetEventSlim();
            controller.MessageBroker.Subscribe(DeviceMessageType.DeviceConnected, (_sessionId, _message) => connected.Set());
            try
            {
                // The default server uses the reserved .invalid domain, which never resolves, so a
                // session can only come from the controller the robot discovers on the session
                // initiation port.
                using (new RobotRun(_controllerPort: UdpSessionInitiator.SESSION_INITIATION_PORT, _defaultServer: "nocontroller.invalid"))
                {
                    Assert.True(connected.Wait(RobotRun.Timeout), "no robot session");
                }
            }
            finally
            {
                controller.Unload();
            }
        }
    }
}
