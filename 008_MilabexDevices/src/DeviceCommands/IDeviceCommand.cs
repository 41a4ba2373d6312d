/*
 * Declares a command with a settable Guid and a fixed command type.
 */
using System;

namespace Milabex.Devices.DeviceCommands
{
    public interface IDeviceCommand
    {
        Guid CommandId { get; set; }
        DeviceCommandType CommandType { get; }
    }
}
