/*
 * Introduction notice with the same fields as the connection notice (CommandId, session Guid and
 * DeviceSpecification in fields 1 to 3) but a different computed MessageType.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class DeviceIntroductionMessage : IDeviceMessage
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        [ProtoMember(3)]
        public DeviceSpecification DeviceSpecification { get; set; }

        [ProtoMember(2)]
        public Guid SessionId { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.DeviceIntroduction;
    }
}
