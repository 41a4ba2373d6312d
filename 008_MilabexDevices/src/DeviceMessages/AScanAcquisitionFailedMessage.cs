/*
 * Protobuf contract reporting a failed A-scan: CommandId under tag 1 and a text Message under tag
 * 2, with MessageType fixed to AScanAcquisitionFailed and not written.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class AScanAcquisitionFailedMessage : IDeviceMessage
    {
        [ProtoMember(1)]
        public Guid CommandId
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public string Message
        {
            get;
            set;
        }

        public DeviceMessageType MessageType
        {
            get
            {
                return DeviceMessageType.AScanAcquisitionFailed;
            }
        }
    }
}
