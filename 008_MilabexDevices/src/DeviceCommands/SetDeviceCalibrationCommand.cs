/*
 * Command with a CommandId in field 1 and calibration settings in field 2. The settings are a
 * struct, so replace the whole value rather than editing one field.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetDeviceCalibrationCommand : IDeviceCommand
    {
        [ProtoMember(2)]
        public DeviceCalibrationSettings CalibrationSettings { get; set; }

        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetDeviceCalibration;
    }
}
