using System;
using System.Linq;
using System.Threading.Tasks;

using Milabex.Devices;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using Milabex.Devices.Common;


//
//This file is a wrapper for the SC2. 
//it is used to handle messages, create commands using UI forms and to create notifications when things happen in a (hopefully)
//thread safe way while maintaining an abstraction from the owner.
// This means the robot doesn't care what calls it, a UI or another robot


namespace RMS_UI.Scorpion
{
    /// <summary>
    /// Wraps one device session, turning broker messages into session state and the events below,
    /// and sending commands under the last connected session id.
    /// </summary>
    public class Scorpion2
    {
        //Connected Robot
        private Guid m_SessionId = new Guid();

        //Callback for connect. As the SC2 is a different thread, we need this to allow a handover to the main GUI thread again and update the GUI. 
        //be careful what you update here.
        public delegate void ConnectedNotificationDelegate();
        public event ConnectedNotificationDelegate OnConnectionEvent;

        public event ConnectedNotificationDelegate OnDisconnectionEvent;

        public delegate void BatteryNotificationDelegate(BatteryStatusMessage batteryStatus);
        public event BatteryNotificationDelegate OnBatteryStatusUpdateEvent;

        public delegate void ProbeNotificationDelegate(ProbePosition probePosition);
        public event ProbeNotificationDelegate OnProbePositionNotification;



        //The status text box that is updated when messages are lost or gained.
        private string m_StatusText;

        private readonly IDeviceManagerService m_DeviceManagerService;

        public ProbePosition CurrentProbePosition { get => _probePosition; set => _probePosition = value; }

        private ProbePosition _probePosition = ProbePosition.Lowered;

        //The constructor prepares the connect functions to be triggered in the thread safe manner and subscribes to the messages being received. 
        public Scorpion2(IDeviceManagerService _deviceManagerService)
        {
            // Default handlers are attached so that each event always has at least one subscriber.
            // The handlers below raise these events without a null check, which relies on these
            // subscriptions.
            OnConnectionEvent += Scorpion2_OnConnectionEvent;
            OnDisconnectionEvent += Scorpion2_OnDisconnectionEvent;
            OnBatteryStatusUpdateEvent += Scorpion2_OnBatteryStatusUpdateEvent;
            OnProbePositionNotification += Scorpion2_OnProbePositionNotification;

            //Set status and create a device manager to run the sc2.
            StatusText = "Waiting for connection.";
            m_DeviceManagerService = _deviceManagerService;

            //Here is where we tell the backend that when the message comes back, call the function specified after the comma.
            //Milabex defines the messages that the sc2 sends. 
            //using this id and the handler function that we prepared in the early block, these are called when the messages are received.
            m_DeviceManagerService.MessageBroker.Subscribe(DeviceMessageType.DeviceConnected, OnDeviceConnected);
            m_DeviceManagerService.MessageBroker.Subscribe(DeviceMessageType.DeviceDisconnected, OnDeviceDisconnected);
            m_DeviceManagerService.MessageBroker.Subscribe(DeviceMessageType.DeviceDetached, OnDeviceDetached);
            m_DeviceManagerService.MessageBroker.Subscribe(DeviceMessageType.BatteryStatus, OnBatteryStatus);
            m_DeviceManagerService.MessageBroker.Subscribe(DeviceMessageType.DeviceStateChanged, OnDeviceStatus);
            m_DeviceManagerService.MessageBroker.Subscribe(DeviceMessageType.DeviceLocation, OnDeviceLocation);
            m_DeviceManagerService.MessageBroker.Subscribe(DeviceMessageType.RobotConnected, OnRobotsConnected);
            m_DeviceManagerService.MessageBroker.Subscribe(DeviceMessageType.DeviceError, OnDeviceError);
            m_DeviceManagerService.MessageBroker.Subscribe(DeviceMessageType.IgnorePowerPressChanged, OnDeviceStateChanged);


            
        }

        private void OnDeviceStateChanged(Guid arg1, IDeviceMessage arg2)
        {
        }

        private void OnDeviceError(Guid arg1, IDeviceMessage arg2)
        {
            
            StatusText = "Session Disconnected.";
            // A device error is treated the same as a disconnect.
            OnDisconnectionEvent();
        }

        private void Scorpion2_OnProbePositionNotification(ProbePosition probePosition)
        {
            return;
        }

        private void OnDeviceDetached(Guid arg1, IDeviceMessage arg2)
        {
            StatusText = "Session Disconnected.";
            OnDisconnectionEvent();
        }

        private void Scorpion2_OnDisconnectionEvent()
        {
            // Clears the shared availability flag that the rest of the program reads.
            Common.SC2_Available = false;
        }



        private void Scorpion2_OnConnectionEvent()
        {
            Common.SC2_Available = true;
        }

      

        /// <summary>
        /// For storing the status text
        /// </summary>
        public string StatusText
        {
            get
            {
                return m_StatusText;
            }
            set
            {
                if (m_StatusText != value)
                {
                    m_StatusText = value;
                }
            }
        }

        /// <summary>
        /// This is called when our thread becomes available.
        /// run any message and connect handshakes here.
        /// </summary>
        private void OnDeviceConnected(Guid _sessionId, IDeviceMessage _deviceMessage)
        {
            var myMessage = _deviceMessage as DeviceConnectedMessage;

            // Every later command targets this session, so the id is stored before sending
            // initialise. A new connection replaces the previous id.
            m_SessionId = _sessionId;
            m_DeviceManagerService.SendCommand(m_SessionId, new InitialiseDeviceCommand());
            StatusText = $"Session started [{_sessionId}].";
            OnConnectionEvent();
        }

        private void OnDeviceDisconnected(Guid _sessionId, IDeviceMessage _deviceMessage)
        {
            StatusText = $"Session Disconnected.";
            OnDisconnectionEvent();
        }

        private void OnRobotsConnected(Guid _sessionId, IDeviceMessage _deviceMessage)
        {


        }

        private BatteryStatusMessage _deviceBatteryMessage;

        /// <summary>
        /// Returns null until the first battery message has arrived.
        /// </summary>
        public BatteryStatusMessage GetBatteryStatus()
        {
            return _deviceBatteryMessage;
        }

        private void OnBatteryStatus(Guid _sessionId, IDeviceMessage _deviceMessage)
        {
            _deviceBatteryMessage = (BatteryStatusMessage)_deviceMessage;
            // Stores the message first so that GetBatteryStatus reports the same value the event
            // handlers receive.
            OnBatteryStatusUpdateEvent(_deviceBatteryMessage);
        }
        private void Scorpion2_OnBatteryStatusUpdateEvent(BatteryStatusMessage batteryStatus)
        {
        }




        private DeviceLocationMessage _deviceLocationMessage;

        /// <summary>
        /// Get called when the message is received that the device is positioned somewhere.
        /// </summary>
        private void OnDeviceLocation(Guid _sessionId, IDeviceMessage _deviceMessage)
        {
            _deviceLocationMessage = (DeviceLocationMessage)_deviceMessage;
        }




        /// <summary>
        /// Called when the status of the sc2 is updated. When the battery is charging, this is called.
        /// Mainly telling us that other stuff has been updated.
        /// </summary>
        private void OnDeviceStatus(Guid _sessionId, IDeviceMessage _deviceMessage)
        {
            var deviceMessage = (DeviceStateChangedMessage)_deviceMessage;
        }

        public void DoResetScorpion()
        {
            m_DeviceManagerService.SendCommand(m_SessionId, new ResetDeviceCommand());
        }

        public void DoLED(LEDColour colour, LEDMode blinkMode)
        {
            m_DeviceManagerService.SendCommand(m_SessionId, new SetLedStateCommand
            {
                Colour = colour,
                Mode = blinkMode
            });
        }


        public void DoGetDeviceCalibrationCommand()
        {
            m_DeviceManagerService.SendCommand(m_SessionId, new GetDeviceCalibrationCommand());
        }

        public void DoSetProbePosition(ProbePosition probePosition)
        {
            m_DeviceManagerService.SendCommand(m_SessionId, new SetDeviceProbePositionCommand()
            {
                Position = probePosition
            });
            // The stored position is updated as soon as the command is sent, without waiting for
            // the device to confirm it.
            CurrentProbePosition = probePosition;
            OnProbePositionNotification(CurrentProbePosition);
        }

        /// <summary>
        /// Sends out a command to the Scorpion to perform the action specified. 
        /// Does not wait for a response.
        /// this could definitely be changed in a lot of ways..
        /// </summary>
        public void DoDriveScorpion(double Distance, double SpeedLeft, double SpeedRight)
        {
            //no need for async with this one.


            m_DeviceManagerService.SendCommand(m_SessionId, new SetMotorSpeedsCommand()
            {
                MotorSpeeds = new DeviceMotorSpeeds(SpeedLeft, SpeedRight),
                Immediate = false
            });

            m_DeviceManagerService.SendCommand(m_SessionId, new SetDevicePositionRelativeCommand()
            {
                DeltaPosition = new DevicePosition(Distance, 0, 0)
            });
        }

        public async Task<DeviceCommandResponseMessage> DoRequestGetCal()
        {
            var response = await m_DeviceManagerService.SendCommandAndAwaitResponseAsync(
                    m_SessionId,
                    new GetDeviceCalibrationCommand(),
                    100);
            return response;
        }




        /// <summary>
        /// Requests the sc2 to stop moving.
        /// </summary>
        public void DoStopScorpion()
        {
            m_DeviceManagerService.SendCommand(m_SessionId, new StopDeviceCommand());
        }
        /// <summary>
        /// Resets the encoder position value to zero
        /// </summary>
        public void DoResetEncoders()
        {
            m_DeviceManagerService.SendCommand(m_SessionId, new ResetEncodersCommand());
        }


        /// <summary>
        /// While using joystick controls, should be called often to set new position
        /// </summary>
        public void DoJoystickMove(double MotorLeft, double MotorRight, bool RaiseProbe = false)
        {
            // Magnitudes beyond 255 are sent as ±255.
            if (MotorLeft > 255)
            {
                MotorLeft = 255;
            }
            if (MotorRight > 255)
            {
                MotorRight = 255;
            }

            if (MotorLeft < -255)
            {
                MotorLeft = -255;
            }
            if (MotorRight < -255)
            {
                MotorRight = -255;
            }

            // The raise command is sent before the drive command, so it reaches the device first.
            if (RaiseProbe == true)
                DoSetProbePosition(ProbePosition.Raised);

            m_DeviceManagerService.SendCommand(m_SessionId, new SetJoystickDriveCommand()
            {
                MotorSpeeds = new DeviceMotorSpeeds(MotorLeft, MotorRight)
            });
        }
    }
}
