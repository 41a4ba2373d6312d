/*
 * Motor speed command with a CommandId in field 1, DeviceMotorSpeeds in field 2 and the Immediate
 * flag in field 3. If the flag is missing, it reads back as false.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetMotorSpeedsCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetMotorSpeeds;

        [ProtoMember(3)]
        public bool Immediate { get; set; }

        [ProtoMember(2)]
        public DeviceMotorSpeeds MotorSpeeds { get; set; }
    }
}
