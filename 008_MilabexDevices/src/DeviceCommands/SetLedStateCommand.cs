/*
 * LED command with a CommandId in field 1, a colour in field 2 and a mode in field 3; the wire
 * uses these tags, not the order the properties are declared in.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetLedStateCommand : IDeviceCommand
    {
        [ProtoMember(2)]
        public LEDColour Colour { get; set; }

        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetLedState;

        [ProtoMember(3)]
        public LEDMode Mode { get; set; }
    }
}
