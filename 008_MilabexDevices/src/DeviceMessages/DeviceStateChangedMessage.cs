/*
 * State change notice with a CommandId in field 1, a DeviceState in field 2 and accompanying text
 * in field 3; MessageType is computed, not serialized.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class DeviceStateChangedMessage : IDeviceMessage
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        [ProtoMember(2)]
        public DeviceState DeviceState { get; set; }

        [ProtoMember(3)]
        public string Message { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.DeviceStateChanged;
    }
}
