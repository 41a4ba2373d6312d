/*
 * Command carrying one DeviceParameter in field 2 and its CommandId in field 1; CommandType is
 * computed and not serialized.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetDeviceParameterCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.SetDeviceParameter;

        [ProtoMember(2)]
        public DeviceParameter DeviceParameter { get; set; }
    }
}
