/*
 * Connects to a controller over TCP with timed retries, then reads framed commands and raises
 * CommandReceived for each one, while SendMessage writes framed messages back. Connect arms a
 * one-shot timer whose callback opens a fresh TcpClient and begins an asynchronous connect. When
 * that connect completes, ConnectCallback runs, and a failed attempt calls Connect again with the
 * remaining count. On success ConnectCallback starts the listen loop and raises SessionConnected,
 * and a faulted loop closes the socket and raises SessionDisconnected. m_isActive and m_tcpClient
 * are shared by the timer, the socket callbacks, the listen task and Stop.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;

namespace Milabex.Devices.Windows
{
    public class TcpIpSessionClient : ISessionClient
    {
        /// <summary>
        /// Random per instance; attached to every relayed command so subscribers can tell sessions
        /// apart.
        /// </summary>
        public Guid SessionId { get; private set; }

        public event EventHandler SessionConnected;
        public event EventHandler SessionDisconnected;
        public event EventHandler<DeviceCommandReceivedEventArgs> CommandReceived;

        /// <summary>
        /// Held for a whole header-plus-body write so that two concurrent SendMessage calls cannot
        /// interleave their bytes on the stream.
        /// </summary>
        private object m_writeLock = new object();

        private ProtobufSerializer m_serializer;
        private TcpClient m_tcpClient;
        /// <summary>
        /// Set by Connect and cleared by Stop; read by the retry check, the listen loop and the
        /// fault continuation.
        /// </summary>
        private bool m_isActive;
        private System.Threading.Timer m_connectTimer;

        public TcpIpSessionClient()
        {
            SessionId = Guid.NewGuid();

            m_serializer = new ProtobufSerializer();
            // Replaced by every connect attempt; this instance only gives Stop a non-null client
            // to close if it is called before the first attempt.
            m_tcpClient   = new TcpClient();
        }

        /// <summary>
        /// Initiates the connection once the retry delay has elapsed
        /// </summary>
        /// <param name="_address"></param>
        /// <param name="_numberOfRetries"></param>
        /// <param name="_retryDelay"></param>
        public void Connect(string _address, int _numberOfRetries, TimeSpan _retryDelay)
        {
            m_isActive = true;

            // _address must have the form "host:port"; the port part is parsed only when the timer
            // fires.
            var addressParts = _address.Split(':');

            var retries = _numberOfRetries;

            // m_isActive was just set, so this reduces to "retries left, or _numberOfRetries is
            // 0", which means retry for ever. Example with 3: attempts print [3], [2], [1]; after
            // the third failure retries is 0 and no further Connect call is made.
            if (retries > 0 || m_isActive && _numberOfRetries == 0)
            {
                Console.WriteLine($"Attempting to connect to controller [{retries}].");
                retries--;

                // dueTime is the retry delay and period is Infinite, so each timer fires once and
                // even the first attempt waits _retryDelay.
                m_connectTimer = new System.Threading.Timer(_state =>
                {
                    // Try to connect, on a new socket: a closed or refused one cannot connect again
                    m_tcpClient = new TcpClient();
                    m_tcpClient.BeginConnect(addressParts[0], int.Parse(addressParts[1]), _ar =>
                    {
                        // Runs first so that EndConnect has settled m_tcpClient.Connected before
                        // the retry check below reads it.
                        ConnectCallback(_ar);

                        // A failed attempt is retried while retries are left; no retry count retries for ever
                        if (m_isActive && !m_tcpClient.Connected && (retries > 0 || _numberOfRetries == 0))
                            Connect(_address, _numberOfRetries == 0 ? 0 : retries, _retryDelay);
                    }, null);
                }, null, (int) _retryDelay.TotalMilliseconds, System.Threading.Timeout.Infinite);
            }
        }

        /// <summary>
        /// Sends a message of any type to the connected handler.
        /// </summary>
        /// <param name="_deviceMessage"></param>
        public void SendMessage(IDeviceMessage _deviceMessage)
        {
            lock (m_writeLock)
            {
                // GetStream throws if the socket is not connected, so sending only works once
                // SessionConnected has fired.
                var networkStream = m_tcpClient.GetStream();

                var header = new DeviceMessageHeader
                {
                    MessageType = _deviceMessage.MessageType
                };

                // Header first, then body: TcpIpSessionHandler.LoopListenForMessages reads them in
                // this order and uses MessageType to decode the body.
                m_serializer.SerializeMessageHeader(networkStream, header);
                m_serializer.SerializeMessage(networkStream, _deviceMessage);
               
                networkStream.Flush();
            }
        }

        /// <summary>
        /// Asynchronously shutdown the control session
        /// </summary>
        public void Stop()
        {
            // Cleared first so that the Close below, which fails any pending read, is not reported
            // as SessionDisconnected and triggers no retry.
            m_isActive = false;
            // Null-conditional because Stop may run before Connect ever created a timer.
            m_connectTimer?.Dispose();
            m_tcpClient.Close();
        }

        private void ConnectCallback(IAsyncResult _ar)
        {
            try
            {
                // Throws when the connection is refused or the client was closed by Stop;
                // Connected stays false and the caller's retry check decides what happens next.
                m_tcpClient.EndConnect(_ar);
            }
            catch (Exception)
            {
                // Refused, or closed by Stop
            }

            if (m_isActive && m_tcpClient.Connected)
            {
                // End of stream (no header) or a broken connection ends the session, unless Stop ended it
                StartListening().ContinueWith(_listening =>
                {
                    // The faulted task holds an AggregateException, so the message shown is the
                    // one from the failing read.
                    Console.WriteLine($"Session lost: {_listening.Exception.InnerException.Message}");
                    m_tcpClient.Close();
                    if (m_isActive)
                        RaiseSessionDisconnectedEvent();
                }, TaskContinuationOptions.OnlyOnFaulted);

                RaiseSessionConnectedEvent();
            }
        }

        private void RaiseSessionConnectedEvent()
        {
            if (SessionConnected != null)
                SessionConnected(this, EventArgs.Empty);
        }

        private void RaiseSessionDisconnectedEvent()
        {
            if (SessionDisconnected != null)
                SessionDisconnected(this, EventArgs.Empty);
        }

        private void RelayCommand(IDeviceCommand _command)
        {
            if (CommandReceived != null)
                CommandReceived(this, new DeviceCommandReceivedEventArgs(SessionId, _command));
        }

        /// <summary>
        /// Each iteration performs one blocking header-and-body read on the thread pool, and the
        /// await keeps the reads strictly one after another. The task completes normally only when
        /// m_isActive is false between reads, and any read exception faults it. A null command is
        /// dropped without raising CommandReceived.
        /// </summary>
        private async Task StartListening()
        {
            Stream inputStream = m_tcpClient.GetStream();

            while (m_isActive)
            {
                await Task.Run(() =>
                {
                    // The CommandType in the header selects how DeserializeCommand decodes the
                    // body.
                    var header = m_serializer.DeserializeCommandHeader(inputStream);

                    var command = m_serializer.DeserializeCommand(inputStream, header.CommandType);

                    if (command != null)
                    {
                        RelayCommand(command);
                    }
                });
            }
        }
    }
}
