/*
 * Scan data message with a CommandId in field 1, an integer data type code in field 2, a channel
 * number in field 3 and raw scan bytes in field 4.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class MFLScanAquiredMessage : IDeviceMessage
    {
        [ProtoMember(3)]
        public int Channel { get; set; }

        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.MFLScanAcquired;

        [ProtoMember(4)]
        public byte[] MFLScanData { get; set; }

        [ProtoMember(2)]
        public int MFLScanDataType { get; set; }
    }
}
