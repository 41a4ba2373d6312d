/*
 * Binds one acquisition device to a session id and forwards each message it raises to the broker
 * under that id; if no broker is set, messages are dropped.
 */
using Milabex.Devices;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using System;

namespace Selrodex.SIMS.DeviceManager
{
    public class DeviceSession
    {
        public void HandleDeviceMessage(object _sender, DeviceMessageEventArgs _args)
        {
            MessageBroker?.Publish(SessionId, _args.DeviceMessage);
        }

        public IAcquisitionDevice AquisitionDevice { get; set; }
        public DeviceMessageBroker MessageBroker { get; set; }
        public Guid SessionId { get; set; }
    }
}
