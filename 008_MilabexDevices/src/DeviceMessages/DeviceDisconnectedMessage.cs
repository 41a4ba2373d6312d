using System;

namespace Milabex.Devices.DeviceMessages
{
    /// <summary>
    /// Published on the controller's broker when a session is lost; it never crosses the wire.
    /// </summary>
    public class DeviceDisconnectedMessage : IDeviceMessage
    {
        public DeviceMessageType MessageType => DeviceMessageType.DeviceDisconnected;
        public Guid CommandId { get; set; }
    }
}
