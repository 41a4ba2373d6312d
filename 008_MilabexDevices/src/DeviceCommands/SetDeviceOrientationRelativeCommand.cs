/*
 * Command giving a relative DeviceOrientation in field 2, with its CommandId in field 1; the
 * CommandType it reports is computed and not serialized.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetDeviceOrientationRelativeCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetDeviceOrientationRelative;

        [ProtoMember(2)]
        public DeviceOrientation Orientation { get; set; }
    }
}
