/*
 * Enumerates device message kinds, grouped in numeric ranges: header, global session events,
 * location and state at 400, and scan results at 500. Acquisition failure is at 550, robot
 * connection at 600, battery at 700 and emergency stop at 9999.
 */
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract()]
    public enum DeviceMessageType
    {
        MessageHeader = 1,

        // Global Messages
        DeviceIntroduction = 100,
        DeviceError = 101,
        DeviceCommandResponse = 200,
        /// <summary>
        /// Alias that shares 200 with DeviceCommandResponse.
        /// </summary>
        DEVICE_COMMAND_RESPONSE = DeviceCommandResponse,
        DeviceConnected = 300,
        DeviceDisconnected = 301,
        DeviceDetached = 302,
        DeviceLocation = 400,
        DeviceStateChanged = 401,
        DeviceControlGroupState = 402,
        DeviceInformation = 403,
        IgnorePowerPressChanged = 404,

        ImageAcquired = 500,
        AScanAcquired = 501,
        CScanAcquired = 502,
        MFLScanAcquired = 503,

        AScanAcquisitionFailed = 550,

        RobotsConnected = 600,
        RobotConnected = RobotsConnected,

        //Battery Status Message
        BatteryStatus = 700,
        
        // Special Messages;
        EmergencyStop = 9999
    }
}
