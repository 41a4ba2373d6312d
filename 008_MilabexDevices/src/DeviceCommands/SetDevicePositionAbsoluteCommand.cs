/*
 * Command carrying an absolute DevicePosition in field 2 and its CommandId in field 1; CommandType
 * is computed, not serialized.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetDevicePositionAbsoluteCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetDevicePositionAbsolute;

        [ProtoMember(2)]
        public DevicePosition Position { get; set; }
    }
}
