/*
 * Sensor orientation command holding a DevicePosition in field 2 and a CommandId in field 1; the
 * computed CommandType reports SetDeviceOrientationAbsolute.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetSensorOrientationAbsoluteCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetDeviceOrientationAbsolute;

        [ProtoMember(2)]
        public DevicePosition Position { get; set; }
    }
}
