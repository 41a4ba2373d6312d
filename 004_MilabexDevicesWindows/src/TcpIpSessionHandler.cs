/*
 * Serves one accepted TCP connection on the device side. The constructor synchronously reads an
 * introduction message to learn the session id and device specification, then starts a dedicated
 * thread that reads framed messages (header, then body) and raises MessageReceived for each one.
 * SendCommand writes framed commands under a lock, and parameter changes on the specification are
 * re-raised as DeviceParameterChanged. A read failure becomes one final DeviceErrorMessage.
 * Shutdown closes the socket and waits for the thread.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;

namespace Milabex.Devices.Windows
{
    internal class TcpIpSessionHandler : ISessionHandler
    {
        public DeviceSpecification DeviceSpecification { get; private set; }

        /// <summary>
        /// Taken from the peer's introduction message rather than generated here.
        /// </summary>
        public Guid SessionId { get; private set; }

        public event EventHandler<DeviceParameterChangedEventArgs> DeviceParameterChanged;
        public event EventHandler<MessageReceivedEventArgs> MessageReceived;

        private Thread m_listenerThread;

        /// <summary>
        /// Cleared by Shutdown and by the listener thread itself after a failed read.
        /// </summary>
        private bool m_running;

        private ProtobufSerializer m_serializer;

        private TcpClient m_tcpClient;

        private object m_writeLock = new object();

        public TcpIpSessionHandler(TcpClient tcpClient)
        {
            try
            {
                m_tcpClient = tcpClient;
                m_serializer = new ProtobufSerializer();
                
                // Get introduction message
                ReadIntroduction();

                // Must be true before the thread starts, or the loop would exit at once.
                m_running = true;
                m_listenerThread = new Thread(LoopListenForMessages);
                m_listenerThread.Start();
            }
            catch(Exception ex)
            {
                Console.WriteLine("Handler exception:" + ex.Message);

                m_running = false;
                // Still null when ReadIntroduction failed, so the join is skipped. The exception
                // then reaches StartTcpSession, which closes the client.
                m_listenerThread?.Join();
                throw ex;
            }
        }

        public void LoopListenForMessages()
        {
            var networkStream = m_tcpClient.GetStream();

            while (m_running)
            {
                IDeviceMessage message = null;

                try
                {
                    var header = m_serializer.DeserializeMessageHeader(networkStream);

                    message = m_serializer.DeserializeMessage(networkStream, header.MessageType);
                }
                catch (Exception ex)
                {
                    // Replaces the failed read, including the one caused by Shutdown closing the
                    // socket. The error is relayed and the loop stops, so this is the last message
                    // a subscriber sees.
                    message = new DeviceErrorMessage
                    {
                        ErrorType = DeviceErrorType.InternalError, ErrorMessage = ex.Message
                    };

                    m_running = false;
                }

                // Exceptions from MessageReceived subscribers are swallowed so that a failing
                // subscriber does not end the read loop.
                try
                {
                    RelayMessage(message);
                }
                catch (Exception)
                {
                }
            }
        }

        public void RelayMessage(IDeviceMessage _message)
        {
            if (MessageReceived != null)
                MessageReceived(this, new MessageReceivedEventArgs(SessionId, _message));
        }

        public void SendCommand(IDeviceCommand _command)
        {
            lock (m_writeLock)
            {
                var networkStream = m_tcpClient.GetStream();

                var header = new DeviceCommandHeader
                {
                    CommandType = _command.CommandType
                };

                // Same header-then-body framing that TcpIpSessionClient.StartListening reads, with
                // CommandType selecting the decoder.
                m_serializer.SerializeCommandHeader(networkStream, header);
                m_serializer.SerializeCommand(networkStream, _command);
            }
        }

        public void Shutdown()
        {
            Console.WriteLine("Closing session [{0}]", SessionId);
            // The order matters: clear the flag, close the socket so that a blocked read fails,
            // then join while the loop relays its final error message and exits.
            m_running = false;
            m_tcpClient.Close();
            m_listenerThread.Join();
        }

        private void DeviceSpecification_ParameterChanged(object _sender, DeviceParameterChangedEventArgs _e)
        {
            DeviceParameterChanged?.Invoke(this, _e);
        }

        private DeviceIntroductionMessage ReadIntroduction()
        {
            Console.WriteLine("Waiting for introduction");

            var networkStream = m_tcpClient.GetStream();

            var header          = m_serializer.DeserializeMessageHeader(networkStream);
            // The cast throws if the first message is not an introduction, which makes the
            // constructor fail.
            var introductionMsg = (DeviceIntroductionMessage) m_serializer.DeserializeMessage(networkStream, header.MessageType);

            SessionId           = introductionMsg.SessionId;
            DeviceSpecification = introductionMsg.DeviceSpecification;

            DeviceSpecification.HookParameterChangedEvents();

            // Forwards specification parameter changes with this handler as the sender.
            DeviceSpecification.ParameterChanged += DeviceSpecification_ParameterChanged;

            Console.WriteLine($"Received introduction from {DeviceSpecification.DeviceName}");
            Console.WriteLine($"SessionId = {SessionId}");

            return introductionMsg;
        }
    }
}
