/*
 * Command carrying only a CommandId in field 1; CommandType is computed locally and not
 * serialized.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class RequestControlGroupStateCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.RequestControlGroupState;
    }
}
