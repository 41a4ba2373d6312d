using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using System;

namespace Milabex.Devices
{
    /// <summary>
    /// Session Client Is Good At Connecting To Session Handlers And Forwarding Their Commands / Messages
    /// Used By Both Session Initiators And Session Handler
    /// </summary>
    public interface ISessionClient
    {
        void SendMessage(IDeviceMessage _deviceMessage);            
        /// <summary>
        /// Handlers run on whichever thread raises the event.
        /// </summary>
        event EventHandler<DeviceCommandReceivedEventArgs> CommandReceived;        
        event EventHandler SessionConnected;
        event EventHandler SessionDisconnected;
        /// <summary>
        /// The same Guid kind of key that IDeviceManagerService.SendCommand takes.
        /// </summary>
        Guid SessionId { get; }
        void Connect(string _address, int _numberOfRetries, TimeSpan _retryDelay);        
        void Stop();
    }    
}
