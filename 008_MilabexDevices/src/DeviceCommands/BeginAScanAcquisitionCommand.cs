/*
 * Command with no payload beyond its CommandId in field 1; CommandType has no ProtoMember, so it
 * is computed and never sent.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class BeginAScanAcquisitionCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.BeginAScanAcquisition;
    }
}
