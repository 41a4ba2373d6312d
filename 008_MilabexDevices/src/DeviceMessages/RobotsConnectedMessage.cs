/*
 * Message reporting a name in field 2 and a robot count in field 3, with a CommandId in field 1;
 * MessageType is computed, not sent.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    [ProtoContract]
    public class RobotsConnectedMessage : IDeviceMessage
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public int NumberOfRobots { get; set; }

        public DeviceMessageType MessageType => DeviceMessageType.RobotsConnected;
    }
}
