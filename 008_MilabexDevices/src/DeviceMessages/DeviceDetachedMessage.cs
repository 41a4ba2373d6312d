/*
 * Message carrying only a CommandId in field 1; MessageType is computed and not serialized.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class DeviceDetachedMessage : IDeviceMessage
    {
        public DeviceMessageType MessageType => DeviceMessageType.DeviceDetached;
        [ProtoMember(1)]
        public Guid CommandId { get; set; }
    }
}
