/*
 * Encoder reset command carrying a CommandId in field 1 and a DevicePosition start offset in field
 * 2; CommandType is not serialized.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class ResetEncodersCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.ResetEncoders;

        [ProtoMember(2)]
        public DevicePosition StartOffset { get; set; }
    }
}
