using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Milabex.Devices.Windows
{
    /// <summary>
    /// Finds controllers: sends HELLO to the UDP port of UdpSessionInitiator at each address it is given
    /// (never a broadcast) and collects the "ip:port" session addresses they reply with.
    /// </summary>
    public class UdpDiscoveryClient : IDiscoveryClient
    {
        private IEnumerable<string> m_serverAddresses;

        private TimeSpan m_replyTimeout;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="_serverAddresses">Addresses of the possible controllers</param>
        /// <param name="_replyTimeout">How long to wait for each further reply</param>
        public UdpDiscoveryClient(IEnumerable<string> _serverAddresses, TimeSpan _replyTimeout)
        {
            m_serverAddresses = _serverAddresses;
            m_replyTimeout    = _replyTimeout;
        }

        /// <summary>
        /// Returns the replies received until every address has answered or no reply came within the timeout.
        /// </summary>
        public Task<IEnumerable<string>> Discover()
        {
            return Task.Run(() =>
            {
                var hosts   = new List<string>();
                var request = Encoding.ASCII.GetBytes(UdpSessionInitiator.CLIENT_REQUEST_SESSION_ADDRESS_TCPIP);

                using (var udpClient = new UdpClient(0))
                {
                    udpClient.Client.ReceiveTimeout = (int) m_replyTimeout.TotalMilliseconds;

                    foreach (var address in m_serverAddresses)
                    {
                        udpClient.Send(request, request.Length, address, UdpSessionInitiator.UDP_MULTICAST_PORT);
                    }

                    try
                    {
                        while (hosts.Count < m_serverAddresses.Count())
                        {
                            var endPoint = new IPEndPoint(IPAddress.Any, 0);

                            hosts.Add(Encoding.ASCII.GetString(udpClient.Receive(ref endPoint)));
                        }
                    }
                    catch (SocketException)
                    {
                        // No further reply within the timeout
                    }
                }

                return (IEnumerable<string>) hosts;
            });
        }
    }
}
