/*
 * Command carrying a DeltaPosition in field 2 and its CommandId in field 1; CommandType is
 * computed, not serialized.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetDevicePositionRelativeCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetDevicePositionRelative;

        [ProtoMember(2)]
        public DevicePosition DeltaPosition { get; set; }
    }
}
