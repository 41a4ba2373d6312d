/*
 * Protobuf contract for an acquired A-scan: CommandId, AScanDataType and the raw AScanData bytes
 * travel under tags 1, 2 and 4, while MessageType is a fixed AScanAcquired value that is not
 * serialized.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class AScanAcquiredMessage : IDeviceMessage
    {
        [ProtoMember(4)]
        public byte[] AScanData
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public int AScanDataType
        {
            get;
            set;
        }

        [ProtoMember(1)]
        public Guid CommandId
        {
            get;
            set;
        }

        public DeviceMessageType MessageType
        {
            get
            {
                return DeviceMessageType.AScanAcquired;
            }
        }
    }
}
