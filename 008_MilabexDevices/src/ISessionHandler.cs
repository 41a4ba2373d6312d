using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using System;

namespace Milabex.Devices
{
    /// <summary>
    /// This Object Is Good At Discussing With Who Started The Session (Generally, The DeviceManager)
    /// Getting The Device Specification From The Device Handler (Implementation)
    /// And Relaying The Device Commands And Messages From The Device Handler (Implementation)
    /// </summary>
    public interface ISessionHandler
    {
        event EventHandler<DeviceParameterChangedEventArgs> DeviceParameterChanged;
        Guid SessionId { get; }
        DeviceSpecification DeviceSpecification { get; }
        /// <summary>
        /// Returns nothing. Replies arrive through MessageReceived, and commands and messages both
        /// carry a CommandId that can pair them.
        /// </summary>
        void SendCommand(IDeviceCommand _command);
        event EventHandler<MessageReceivedEventArgs> MessageReceived;
        void Shutdown();
    }
}
