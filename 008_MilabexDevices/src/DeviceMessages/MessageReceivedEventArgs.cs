/*
 * Event arguments pairing a received device message with the Guid of the session it came from;
 * both are set in the constructor and are read-only outside it.
 */
using System;

namespace Milabex.Devices.DeviceMessages
{
    public class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(Guid _sessionId, IDeviceMessage _message)
        {
            SessionId = _sessionId;
            Message = _message;
        }

        public IDeviceMessage Message { get; private set; }

        public Guid SessionId { get; private set; }
    }
}
