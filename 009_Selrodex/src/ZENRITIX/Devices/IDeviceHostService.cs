/*
 * Contract for hosting acquisition-device sessions keyed by Guid: starting and ending them,
 * sending commands one-way or awaiting a matching response within a millisecond timeout, and
 * exposing the broker that carries device messages.
 */
using Selrodex.SIMS.DeviceManager;
using Milabex.Devices;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZENRITIX.Devices
{
    public interface IDeviceHostService
    {
        DeviceMessageBroker MessageBroker { get; }

        void StartSession(Guid _sessionId, IAcquisitionDevice _aquisitionDevice);

        void EndSession(Guid _sessionId);

        void SendCommand(Guid _sessionId, IDeviceCommand _command);

        Dictionary<Guid, DeviceSession> DeviceSessions { get; }

        Task<DeviceCommandResponseMessage> SendCommandAndAwaitResponseAsync(Guid _sessionId, Milabex.Devices.DeviceCommands.IDeviceCommand _command, int _timeout);
    }
}
