/*
 * Command with a CommandId in field 1 and calibration settings in field 2. Because the settings
 * are a struct, changing them means assigning a whole new value.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class GetDeviceCalibrationCommand : IDeviceCommand
    {
        [ProtoMember(2)]
        public DeviceCalibrationSettings CalibrationSettings { get; set; }

        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.GetDeviceCalibration;
    }
}
