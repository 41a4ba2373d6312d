/*
 * Connection notice carrying a CommandId, a session Guid and a DeviceSpecification as fields 1, 2
 * and 3; MessageType is computed and not serialized.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class DeviceConnectedMessage : IDeviceMessage
    {
        [ProtoMember(3)]
        public DeviceSpecification DeviceSpecification { get; set; }

        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        [ProtoMember(2)]
        public Guid SessionId { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.DeviceConnected;
    }
}
