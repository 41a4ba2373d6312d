/*
 * Joystick drive command that sends DeviceMotorSpeeds in field 2 and reports the
 * SetJoystickPosition command type, which is computed rather than serialized.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetJoystickDriveCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetJoystickPosition;

        [ProtoMember(2)]
        public DeviceMotorSpeeds MotorSpeeds { get; set; }
    }
}
