/*
 * Firmware update command that carries hash bytes in field 2, the payload bytes in field 3 and a
 * list of DeviceFirmwareVersion entries in field 4, after its CommandId in field 1. CommandType is
 * computed and never sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class UpdateFirmwareCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.UpdateFirmware;

        [ProtoMember(2)]
        public byte[] FirmwarePackageSHA1Hash { get; set; }

        [ProtoMember(3)]
        public byte[] FirmwarePayload { get; set; }

        [ProtoMember(4)]
        public List<DeviceFirmwareVersion> FirmwareVersions { get; set; }
    }
}
