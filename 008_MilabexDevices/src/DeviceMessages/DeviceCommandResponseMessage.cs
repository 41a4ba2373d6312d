/*
 * Reply to a command that repeats a CommandId in field 1 and adds Success in field 2, an error
 * type in field 3 and numeric ResultData in field 4. MessageType is computed, not serialized.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class DeviceCommandResponseMessage : IDeviceMessage
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        [ProtoMember(3)]
        public DeviceErrorType DeviceErrorType { get; set; }

        [ProtoMember(4)]
        public double[] ResultData { get; set; }

        [ProtoMember(2)]
        public bool Success { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.DeviceCommandResponse;
    }
}
