/*
 * Location report with a CommandId in field 1, a position in field 2, acceleration in field 3,
 * encoder values in field 4 and orientation in field 5.
 */
using System;
using ProtoBuf;
using Milabex.Devices.Common;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class DeviceLocationMessage : IDeviceMessage
    {
        [ProtoMember(3)]
        public DeviceAcceleration Acceleration { get; set; }

        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        /// <summary>
        /// An empty array writes nothing, so the receiver sees null rather than an empty array.
        /// </summary>
        [ProtoMember(4)]
        public int[] Encoders { get; set; }

        [ProtoMember(5)]
        public DeviceOrientation Orientation { get; set; }

        [ProtoMember(2)]
        public DevicePosition Position { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.DeviceLocation;
    }
}
