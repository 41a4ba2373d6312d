/*
 * Command carrying only a CommandId in field 1; CommandType is fixed and not serialized.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class DeviceAttachedCommand : IDeviceCommand
    {
        public DeviceCommandType CommandType => DeviceCommandType.DeviceAttached;

        [ProtoMember(1)]
        public Guid CommandId { get; set; }
    }
}
