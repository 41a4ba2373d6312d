/*
 * Location reset command in which both flags start true, so a new instance resets position and
 * orientation by default.
 */
using System;
using ProtoBuf;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class ResetLocationCommand : IDeviceCommand
    {
        [ProtoMember(1)]
        public Guid CommandId { get; set; }

        public DeviceCommandType CommandType => DeviceCommandType.ResetLocation;

        /// <summary>
        /// IsRequired makes protobuf-net write false as well; if a false flag were left out, the
        /// initializer on the receiving side would bring it back as true.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public bool ResetOrientation { get; set; } = true;

        [ProtoMember(2, IsRequired = true)]
        public bool ResetPosition { get; set; } = true;
    }
}
