/*
 * Hosts acquisition-device sessions keyed by session Guid, sends commands to them and passes their
 * messages back out. StartSession wires a device's OnDeviceMessage event to a DeviceSession, which
 * republishes each message on the shared broker created in Load, and EndSession detaches it again.
 * Commands reach the device on a thread-pool task. The awaiting variant subscribes to the broker
 * for a DEVICE_COMMAND_RESPONSE with the same CommandId, then polls until the response arrives,
 * the wait times out or it is cancelled. Load must run before StartSession, since each session
 * copies the broker reference when it is created.
 */
using Selrodex.SIMS.DependencyInjection;
using Milabex.Devices;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;


namespace Selrodex.SIMS.DeviceManager
{
    public class DeviceHostService : ZENRITIX.Devices.IDeviceHostService, IApplicationService
    {
        /// <summary>
        /// Polling interval in milliseconds for the response wait loop, which also sets how late a
        /// timeout or cancellation is noticed.
        /// </summary>
        private const int COMMAND_RESPONSE_WAIT_UPDATE_DURATION = 100;

        public DeviceMessageBroker MessageBroker { get; private set; }
        /// <summary>
        /// Locked on itself around lookups, adds and removes because command tasks read it from
        /// thread-pool threads.
        /// </summary>
        public Dictionary<Guid, DeviceSession> DeviceSessions { get; private set; } = new Dictionary<Guid, DeviceSession>();

        /// <summary>
        /// Cancellation sources of commands still awaiting a response, keyed by CommandId; an entry
        /// exists only while its SendCommandAndAwaitResponseAsync call is running.
        /// </summary>
        private Dictionary<Guid, CancellationTokenSource> m_commandCancellationTokens = new Dictionary<Guid, CancellationTokenSource>();

       
        public DeviceHostService()
        {

        }

        public void Load()
        {
            MessageBroker = new DeviceMessageBroker();
        }

        public void Unload()
        {
            Shutdown();
        }

        

        public void EndSession(Guid _sessionId)
        {
            lock (DeviceSessions)
            {
                if (DeviceSessions.ContainsKey(_sessionId))
                {
                    var deviceSession = DeviceSessions[_sessionId];
                    deviceSession.AquisitionDevice.OnDeviceMessage -= deviceSession.HandleDeviceMessage;
                    DeviceSessions.Remove(_sessionId);
                }
            }
        }

        /// <summary>
        /// Returns at once and runs ProcessCommand on the default scheduler; an unknown or already
        /// ended session id is ignored without error.
        /// </summary>
        public void SendCommand(Guid _sessionId, IDeviceCommand _command)
        {
            Task.Factory.StartNew
            (
                () =>
                {
                    DeviceSession deviceSession;
                    bool found;
                    // The lock covers only the lookup, so a slow ProcessCommand does not hold up
                    // StartSession or EndSession.
                    lock (DeviceSessions)
                    {
                        found = DeviceSessions.TryGetValue(_sessionId, out deviceSession);
                    }
                    if (found)
                    {
                        deviceSession.AquisitionDevice.ProcessCommand(_command);
                    }

                },

                CancellationToken.None,
                TaskCreationOptions.DenyChildAttach,
                TaskScheduler.Default
            );
        }

        /// <summary>
        /// The timeout is in milliseconds and 0 waits with no limit; cancellation and timeout come
        /// back as a response with Success false rather than as an exception.
        /// </summary>
        public async Task<DeviceCommandResponseMessage> SendCommandAndAwaitResponseAsync(Guid _sessionId, IDeviceCommand _command, int _timeout)
        {
            // A CommandId is needed to match the reply, so an empty one is replaced, which changes
            // the caller's command object.
            if (_command.CommandId == Guid.Empty)
            {
                _command.CommandId = Guid.NewGuid();
            }

            var cancellationTokenSource = new CancellationTokenSource();

            lock (m_commandCancellationTokens)
            {
                // Add throws if another wait with the same CommandId is already pending.
                m_commandCancellationTokens.Add(_command.CommandId, cancellationTokenSource);
            }

            object responseLock = new object();
            DeviceCommandResponseMessage response = null;

            // Runs on whatever thread the broker publishes on, hence the lock it shares with the
            // polling loop.
            Action<Guid, IDeviceMessage> messageResponseHandler = ((guid, message) =>
            {
                if (message.MessageType == DeviceMessageType.DEVICE_COMMAND_RESPONSE && message.CommandId == _command.CommandId)
                {
                    lock (responseLock)
                    {
                        response = (DeviceCommandResponseMessage)message;
                    }
                }
            });

            try
            {
                // Subscribing before the command is sent means a fast reply cannot be missed.
                MessageBroker.Subscribe(_sessionId, DeviceMessageType.DEVICE_COMMAND_RESPONSE, messageResponseHandler);

                bool timedOut = false;
                bool responseReceived = false;
                bool commandCancelled = false;

                await Task.Run(async () =>
                {
                    var commandSentTime = DateTime.Now;
                    SendCommand(_sessionId, _command);

                    // Example with _timeout 250: the checks at about 0, 100 and 200 ms find
                    // nothing, the check near 300 ms sets timedOut, and after the final delay the
                    // method returns at roughly 400 ms.
                    while (!timedOut && !responseReceived && !commandCancelled)
                    {
                        lock (responseLock)
                        {
                            if (response != null)
                            {
                                responseReceived = true;
                            }
                        }

                        // A response is checked first, so one that arrives in the same tick as the
                        // deadline or a cancellation still wins.
                        if (!responseReceived)
                        {
                            if (cancellationTokenSource.Token.IsCancellationRequested)
                            {
                                commandCancelled = true;
                            }
                            else if (_timeout != 0 && (DateTime.Now - commandSentTime).TotalMilliseconds > _timeout)
                            {
                                timedOut = true;
                            }
                        }

                        await Task.Delay(COMMAND_RESPONSE_WAIT_UPDATE_DURATION);
                    }
                });

                if (commandCancelled)
                {
                    return new DeviceCommandResponseMessage
                    {
                        Success = false,
                        DeviceErrorType = DeviceErrorType.INTERNAL_DEVICE_ERROR
                    };
                }

                if (timedOut)
                {
                    return new DeviceCommandResponseMessage
                    {
                        Success = false,
                        DeviceErrorType = DeviceErrorType.COMMAND_RESPONSE_TIMEOUT
                    };
                }

                if (responseReceived)
                {
                    return response;
                }

                throw (new Exception("Should not be possible to get here"));
            }
            finally
            {
                // Runs on every exit from the try, so the handler and the token entry do not
                // outlive this call.
                MessageBroker.Unsubscribe(_sessionId, DeviceMessageType.DEVICE_COMMAND_RESPONSE, messageResponseHandler);

                lock (m_commandCancellationTokens)
                {
                    m_commandCancellationTokens.Remove(_command.CommandId);
                }
            }
        }

        public void Shutdown()
        {
            foreach (var device in DeviceSessions.Values)
            {
                // Each shutdown command is queued asynchronously, and the method returns without
                // waiting for the devices.
                SendCommand(device.SessionId, new ShutdownDeviceCommand());
            }
        }

        public void StartSession(Guid _sessionId, IAcquisitionDevice _device)
        {
            var deviceSession = new DeviceSession
            {
                SessionId = _sessionId,
                AquisitionDevice = _device,
                MessageBroker = MessageBroker
            };

            // The handler is attached before the session is added; Add throws if the session id is
            // already in use.
            deviceSession.AquisitionDevice.OnDeviceMessage += deviceSession.HandleDeviceMessage;

            lock (DeviceSessions)
            {
                DeviceSessions.Add(deviceSession.SessionId, deviceSession);
            }
        }
    }
}
