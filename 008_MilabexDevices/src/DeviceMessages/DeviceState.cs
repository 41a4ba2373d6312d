namespace Milabex.Devices.DeviceMessages
{
    /// <summary>
    /// Possible States For Target Device
    /// </summary>
    public enum DeviceState
    {                    
        /// <summary>
        /// No explicit values, so Error is 0 and is the default state.
        /// </summary>
        Error,
        NotConnected,
        Ready,
        Waiting,
        AquiringData,        
        Calibrating,
        Position,
        Initialised = Ready,
        Errored = Error
    }
}
