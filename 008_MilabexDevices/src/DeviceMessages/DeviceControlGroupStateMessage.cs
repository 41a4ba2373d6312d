/*
 * Message carrying a DeviceControlGroup in field 2 beside its CommandId in field 1; MessageType is
 * computed, not sent.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class DeviceControlGroupStateMessage : IDeviceMessage
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        [ProtoMember(2)]
        public DeviceControlGroup DeviceControlGroup { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.DeviceControlGroupState;
    }
}
