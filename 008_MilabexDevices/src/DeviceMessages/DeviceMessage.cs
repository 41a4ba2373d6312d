/*
 * Shared message plumbing. The event arguments wrap a single device message that only the
 * constructor can set, and the header carries only a message type as protobuf field 1.
 */
using System;
using System.Collections.Concurrent;
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    public class DeviceMessageEventArgs : EventArgs
    {
        public DeviceMessageEventArgs(IDeviceMessage _deviceMessage)
        {
            DeviceMessage = _deviceMessage;
        }

        public IDeviceMessage DeviceMessage { get; private set; }
    }

    [ProtoContract]
    public class DeviceMessageHeader
    {
        [ProtoMember(1)]
        public DeviceMessageType MessageType { get; set; }
    }
}
