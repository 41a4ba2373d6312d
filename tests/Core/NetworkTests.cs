using System;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using Selrodex.Core;
using Xunit;

namespace Tests.Core
{
    /// <summary>SNTP client against a responder on 127.0.0.1, and the network helpers.</summary>
    public class NetworkTests
    {
        /// <summary>
        /// NTP timestamps count from this epoch in UTC.
        /// </summary>
        static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Writes a 64-bit NTP timestamp at _offset: 32 bits of whole seconds, then 32 bits of
        /// fraction in units of 1/2^32 s. For example, half a second (5,000,000 ticks) becomes
        /// 5,000,000 × 2^32 / 10^7 = 0x80000000.
        /// </summary>
        static void WriteNtpTime(byte[] _message, int _offset, DateTime _time)
        {
            var ticks = (_time - NtpEpoch).Ticks;
            var seconds = (uint)(ticks / TimeSpan.TicksPerSecond);
            var fraction = (uint)((ticks % TimeSpan.TicksPerSecond) * 0x100000000L / TimeSpan.TicksPerSecond);
            for (int i = 0; i < 4; i++)
            {
                // Shifts of 24, 16, 8 and 0 store the most significant byte first, which is
                // network order.
                _message[_offset + i] = (byte)(seconds >> (24 - 8 * i));
                _message[_offset + 4 + i] = (byte)(fraction >> (24 - 8 * i));
            }
        }

        /// <summary>
        /// The client always asks port 123; this server answers one request with a clock one hour
        /// ahead that spends 400 ms between receiving and transmitting.
        /// </summary>
        [Fact]
        public async Task SntpClientComputesDelayAndOffsetFromAServerReply()
        {
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123)))
            {
                var answer = Task.Run(() =>
                {
                    IPEndPoint remote = null;
                    var request = server.Receive(ref remote);
                    var received = DateTime.UtcNow.AddHours(1);
                    var reply = new byte[48];
                    reply[0] = 0x1C; // version 3, server
                    // Stratum 1 is what the PrimaryReference assertion below expects.
                    reply[1] = 1;
                    // The request's transmit timestamp (bytes 40–47) becomes the reply's originate
                    // timestamp (bytes 24–31), so the client can pair the reply with its own send
                    // time.
                    Array.Copy(request, 40, reply, 24, 8);
                    WriteNtpTime(reply, 32, received);
                    WriteNtpTime(reply, 40, received.AddMilliseconds(400));
                    server.Send(reply, reply.Length, remote);
                });

                using (var client = new SNTPClient("127.0.0.1", TimeSpan.FromSeconds(5)))
                {
                    Assert.True(client.Connect());
                    var watch = Stopwatch.StartNew();
                    var response = client.RequestResponse();
                    var elapsed = watch.ElapsedMilliseconds;
                    await answer;

                    Assert.True(response.IsValid);
                    Assert.Equal(SNTPResponse.Stratum.PrimaryReference, response.CurrentStratum);
                    // Delay is (t4 − t1) − (t3 − t2), roughly elapsed − 400. It turns negative
                    // when the round trip takes less than the 400 ms the server claims; 10 ms of
                    // slack covers rounding.
                    Assert.InRange(response.RoundTripDelay, -410, elapsed - 400 + 10);
                    // Offset is ((t2 − t1) + (t3 − t4)) / 2. With no elapsed time this gives
                    // (3,600,000 + 3,600,400) / 2 = 3,600,200 ms, and it can drift by up to
                    // elapsed either way.
                    Assert.InRange(response.LocalClockOffset, 3600200 - elapsed - 1, 3600200 + elapsed + 1);
                    // A second Connect on a connected client throws.
                    Assert.Throws<InvalidOperationException>(() => client.Connect());
                }
            }
        }

        [Fact]
        public void SntpClientReportsATimeoutAsAnInvalidResponse()
        {
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123)))
            using (var client = new SNTPClient("127.0.0.1", TimeSpan.FromMilliseconds(100)))
            {
                // Requesting before Connect throws.
                Assert.Throws<InvalidOperationException>(() => client.RequestResponse());
                Assert.True(client.Connect());
                // The bound server never replies, so the 100 ms timeout yields an invalid response
                // instead of an exception.
                Assert.False(client.RequestResponse().IsValid);
            }
        }

        [Fact]
        public void NetworkHelpersMatchAddressesToAdapters()
        {
            // The first loopback adapter found supplies the expected MAC.
            var loopback = Array.Find(NetworkInterface.GetAllNetworkInterfaces(), _n => _n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
            Assert.Equal(loopback.GetPhysicalAddress(), NetworkUtilities.GetPhysicalAddress(IPAddress.Loopback));
            // For an address held by no adapter, the lookup returns PhysicalAddress.None rather
            // than throwing.
            Assert.Equal(PhysicalAddress.None, NetworkUtilities.GetPhysicalAddress(IPAddress.Parse("203.0.113.9")));
            Assert.Equal(IPAddress.None, NetworkUtilities.GetIpAddress(PhysicalAddress.Parse("02-00-5E-00-53-01")));
        }
    }
}
