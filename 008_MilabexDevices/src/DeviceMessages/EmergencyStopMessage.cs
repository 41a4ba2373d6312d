/*
 * Message carrying only a CommandId in field 1; MessageType is computed and not serialized.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class EmergencyStopMessage : IDeviceMessage
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.EmergencyStop;
    }
}
