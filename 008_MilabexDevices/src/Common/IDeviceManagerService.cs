/*
 * Declares the service through which callers send commands to a device session identified by Guid.
 * A command can be sent without waiting, or sent while awaiting a response message within a
 * timeout.
 */
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using System;
using System.Threading.Tasks;

namespace Milabex.Devices.Common
{
    public interface IDeviceManagerService
    {
        DeviceMessageBroker MessageBroker { get; }
        void SendCommand(Guid _sessionId, IDeviceCommand _command);
        Task<DeviceCommandResponseMessage> SendCommandAndAwaitResponseAsync(Guid _sessionId, IDeviceCommand _command, int _timeout);
        DeviceManager DeviceManager { get; }
    }
}
