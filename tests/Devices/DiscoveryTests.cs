using System;
using System.Linq;
using System.Threading.Tasks;
using Milabex.Devices;
using Milabex.Devices.Windows;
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
                initiator.Stop();
            }

            Assert.Empty(await robot.GetAvailableZENRITIXHosts());
        }
    }
}
