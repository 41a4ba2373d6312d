/*
 * Message carrying the DeviceInformation struct in field 2 and a CommandId in field 1; MessageType
 * is computed rather than serialized.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class DeviceInformationMessage : IDeviceMessage
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        [ProtoMember(2)]
        public DeviceInformation DeviceInformation { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.DeviceInformation;
    }
}
