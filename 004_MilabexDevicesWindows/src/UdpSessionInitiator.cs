/*
 * Lets controllers find and open sessions. A UDP listener answers each datagram that is exactly
 * "HELLO" with the ASCII "address:port" of the TCP session listener. A TCP listener accepts
 * connections and builds a TcpIpSessionHandler for each one on the thread pool, then announces it
 * through SessionStarted. Start or StartWithIP sets m_running and launches both polling threads,
 * and Stop clears the flag and closes both sockets. m_running is shared by both loops and also
 * rejects a second start.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Milabex.Devices.DeviceMessages;

namespace Milabex.Devices.Windows
{
    /// <summary>
    /// Handle controller sessions, via UDP and LAN session handler.
    /// </summary>
    public class UdpSessionInitiator : ISessionInitiator
    {
        public int NamedPipeInstanceCount { get; set; }

        public event EventHandler<SessionStartedEventArgs> SessionStarted;

        public const string CLIENT_REQUEST_SESSION_ADDRESS_TCPIP  = "HELLO";
        public const string CLIENT_REQUEST_SESSION_ADDRESS_SHAREDMEMORY = "HELLO/SHAREDMEMORY";
        public const string CLIENT_REQUEST_SESSION_ADDRESS_NAMEDPIPE    = "HELLO/NAMEDPIPE";
        /// <summary>
        /// TCP port for session connections; it is also the port advertised in discovery replies.
        /// </summary>
        public const int SESSION_INITIATION_PORT = 18745;

        /// <summary>
        /// UDP port bound for receiving discovery requests.
        /// </summary>
        public const int UDP_MULTICAST_PORT      = 18746;

        private bool m_running;

        private ProtobufSerializer m_serializer;

        private TcpListener m_sessionListener;
        private Thread m_sessionListenerThread;

        /// <summary>
        /// Reply bytes computed once in StartUdpListener and sent unchanged to every requester.
        /// </summary>
        private byte[] m_udpBroadcastAddressData;

        private UdpClient m_udpListener;
        private Thread m_udpListenerThread;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public UdpSessionInitiator()
        {
            m_serializer            = new ProtobufSerializer();
        }

        /// <summary>
        /// Gets the IP address used for the local session listener.
        /// </summary>
        /// <returns></returns>
        public string GetLocalIPAddress()
        {
            // Returns a fixed literal. The TCP listener binds every interface anyway, so this
            // value only changes what discovery replies advertise.
            return "192.168.9.2";
        }

        /// <summary>
        /// Starts listening to incoming connections from potential controller processes.
        /// </summary>
        public void Start()
        {
            // Do not restart initiator
            if (!m_running)
            {
                var localIPAddress = GetLocalIPAddress();

                m_running = true;
                StartTcpIpListener(localIPAddress);
                StartUdpListener(localIPAddress);
            }
            else
            {
                // A second start throws and leaves the running listeners untouched; after Stop,
                // m_running is false and a start is allowed again.
                throw new Exception("SessionInitiator already running");
            }
        }

        /// <summary>
        /// Starts listening to incoming connections using the given local IP address.
        /// </summary>
        /// <param name="localIPAddress"></param>
        public void StartWithIP(string localIPAddress)
        {
            // Do not restart initiator
            if (!m_running)
            {
                m_running = true;
                StartTcpIpListener(localIPAddress);
                StartUdpListener(localIPAddress);
            }
            else
            {
                throw new Exception("SessionInitiator already running");
            }
        }

        public void StartProcess(string _path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stop listening to controller processes.
        /// </summary>
        public void Stop()
        {
            // Cleared first so that both polling loops leave on their next check. Neither thread
            // is joined, so Stop returns without waiting for them.
            m_running = false;

            m_sessionListener?.Stop();


            
            m_udpListener?.Close();
        }

        private void LoopWaitingForClientConnections()
        {
            while (m_running)
            {
                // Polling Pending with a 10 ms sleep, instead of a blocking accept, lets the loop
                // notice m_running within about 10 ms.
                if (m_sessionListener.Pending())
                {
                    var tcpClient = m_sessionListener.AcceptTcpClient();
                    // The handler constructor blocks until the introduction arrives, so it runs on
                    // the pool to keep this loop accepting.
                    ThreadPool.QueueUserWorkItem(_ => StartTcpSession(tcpClient));
                }

                Thread.Sleep(10);
            }
        }

        private void LoopWaitingForUdpBroadcast()
        {
            while (m_running)
            {
                // Socket errors during receive or reply are swallowed, so one bad datagram does
                // not stop discovery.
                try
                {
                    // Receive is called only when data is waiting, so this thread never blocks and
                    // keeps re-checking m_running.
                    if (m_udpListener.Available > 0)
                    {
                        // Receive overwrites this with the sender's address and port, and the
                        // reply goes back to that sender.
                        var endPoint = new IPEndPoint(IPAddress.Any, 0);

                        var data = m_udpListener.Receive(ref endPoint);

                        var msg = Encoding.ASCII.GetString(data);

                        // Whole-datagram, case-sensitive match, so "HELLO/NAMEDPIPE" or "hello"
                        // get no reply here.
                        if (msg == CLIENT_REQUEST_SESSION_ADDRESS_TCPIP)
                        {
                            m_udpListener.Send(m_udpBroadcastAddressData, m_udpBroadcastAddressData.Length, endPoint);
                        }
                    }
                }
                catch (SocketException)
                {
                }

                Thread.Sleep(10);
            }
        }

        private void StartTcpIpListener(string _localIPAddress)
        {
          
            // Binds IPAddress.Any, so _localIPAddress does not restrict which interfaces accept
            // sessions.
            m_sessionListener       = new TcpListener(IPAddress.Any, SESSION_INITIATION_PORT);
            m_sessionListener.Start();

            m_sessionListenerThread = new Thread(LoopWaitingForClientConnections);
            m_sessionListenerThread.Start();
        }

        private void StartTcpSession(TcpClient _tcpClient)
        {
            Console.WriteLine("ZENRITIX: Starting session");
            try
            {
                // Blocks until the introduction is read. If that fails, no SessionStarted is
                // raised and the client is closed below.
                var sessionHandler = new TcpIpSessionHandler(_tcpClient);
                SessionStarted?.Invoke(this, new SessionStartedEventArgs(sessionHandler));
            }
            catch (Exception)
            {
                Console.WriteLine("Unable to create session handler");
                _tcpClient.Close();
            }
        }

        private void StartUdpListener(string _localIPAddress)
        {
            // Parse throws FormatException for a malformed address string.
            var hostAddress = IPAddress.Parse(_localIPAddress);

            m_udpListener = new UdpClient(UDP_MULTICAST_PORT);

            // With the session port 18745 this yields "<address>:18745", the form
            // TcpIpSessionClient.Connect splits on ':' into host and port.
            var localIPAndPort = $"{_localIPAddress}:{SESSION_INITIATION_PORT}";

            m_udpBroadcastAddressData = Encoding.ASCII.GetBytes(localIPAndPort);

            m_udpListenerThread = new Thread(LoopWaitingForUdpBroadcast);
            m_udpListenerThread.Start();
        }
    }
}
