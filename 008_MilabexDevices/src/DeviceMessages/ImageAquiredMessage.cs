/*
 * Message carrying raw ImageData bytes in field 2 beside a CommandId in field 1; MessageType is
 * computed, not sent.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class ImageAquiredMessage : IDeviceMessage
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        [ProtoMember(2)]
        public byte[] ImageData { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.ImageAcquired;
    }
}
