/*
 * Shared parts of the command channel. A header carries only a command type as protobuf field 1,
 * and the event arguments pair a received command with the session Guid it came from. Both event
 * properties can be set only in the constructor.
 */
using ProtoBuf;
using System;
using System.Collections.Concurrent;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class DeviceCommandHeader
    {
        [ProtoMember(1)]
        public DeviceCommandType CommandType { get; set; }
    }

    public class DeviceCommandReceivedEventArgs : EventArgs
    {
        public DeviceCommandReceivedEventArgs(Guid _sessionId, IDeviceCommand _command)
        {
            SessionId = _sessionId;
            Command = _command;
        }

        public IDeviceCommand Command { get; private set; }

        public Guid SessionId { get; private set; }
    }
}
