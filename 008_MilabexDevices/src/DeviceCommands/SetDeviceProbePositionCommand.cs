/*
 * Probe positioning command with a CommandId in field 1, a ProbePosition in field 2 and optional
 * Time and Distance in fields 3 and 4. A null Time or Distance is left off the wire and reads back
 * as null.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetDeviceProbePositionCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetDeviceProbePosition;

        [ProtoMember(4)]
        public ushort? Distance { get; set; }

        [ProtoMember(2)]
        public ProbePosition Position { get; set; }

        [ProtoMember(3)]
        public float? Time { get; set; }
    }
}
