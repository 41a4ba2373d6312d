/*
 * Error report with a CommandId in field 1, a DeviceErrorType in field 2 and message text in field
 * 3; MessageType is computed, not sent.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class DeviceErrorMessage : IDeviceMessage
    {
        [ProtoMember(3)]
        public string ErrorMessage { get; set; }

        [ProtoMember(2)]
        public DeviceErrorType ErrorType { get; set; }

        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.DeviceError;
    }
}
