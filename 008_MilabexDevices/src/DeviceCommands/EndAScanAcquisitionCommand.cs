/*
 * Command with no payload beyond its CommandId in field 1; CommandType is computed locally and
 * never serialized.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class EndAScanAcquisitionCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.EndAScanAcquisition;
    }
}
