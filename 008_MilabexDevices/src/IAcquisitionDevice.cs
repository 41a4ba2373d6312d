using Milabex.Devices.DeviceMessages;
using System;
using Milabex.Devices.DeviceCommands;

namespace Milabex.Devices
{
    /// <summary>
    /// Necessary for Actual Device Implementation
    /// Accepts Commands And Reacts By Either Interracting With Device And / Or Raising Events
    /// Processing Commands Used To Be Done In Session Handler, But Moved Here.
    /// </summary>
    public interface IAcquisitionDevice
    {
        /// <summary>
        /// Returns nothing. Results reach callers only through OnDeviceMessage.
        /// </summary>
        void ProcessCommand(IDeviceCommand _command);
        event EventHandler<DeviceMessageEventArgs> OnDeviceMessage;
        DeviceSpecification DeviceSpecification { get; }
    }
}
