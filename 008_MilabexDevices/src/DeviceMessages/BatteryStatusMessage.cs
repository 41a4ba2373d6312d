/*
 * Protobuf contract for a battery report: tags 1 to 9 carry CommandId, BatteryId, BatteryLevel,
 * TimeToEmpty, Connected and four charging or full-charge flags for two batteries. Properties are
 * declared out of tag order, which does not matter because protobuf matches fields by number, not
 * position. MessageType always returns BatteryStatus and has no tag, so it is never written.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class BatteryStatusMessage : IDeviceMessage
    {
        [ProtoMember(6)]
        public bool Battery1IsCharging
        {
            get;
            set;
        }

        [ProtoMember(7)]
        public bool Battery1IsFullCharge
        {
            get;
            set;
        }

        [ProtoMember(8)]
        public bool Battery2IsCharging
        {
            get;
            set;
        }

        [ProtoMember(9)]
        public bool Battery2IsFullCharge
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public string BatteryId
        {
            get;
            set;
        }

        [ProtoMember(3)]
        public double BatteryLevel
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

        [ProtoMember(5)]
        public bool Connected
        {
            get;
            set;
        }

        public DeviceMessageType MessageType
        {
            get
            {
                return DeviceMessageType.BatteryStatus;
            }
        }

        [ProtoMember(4)]
        public double TimeToEmpty
        {
            get;
            set;
        }
    }
}
