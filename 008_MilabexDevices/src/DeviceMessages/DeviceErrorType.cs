namespace Milabex.Devices.DeviceMessages
{    
    /// <summary>
    /// No explicit values, so CommandResponseTimeout is 0 (the default) and Unknown is 6.
    /// </summary>
    public enum DeviceErrorType
    {
        CommandResponseTimeout,
        CommandCancelled,
        CommandFailed,
        TransportFailure,
        InvalidCommandParameter,
        InvalidDeviceParameter,
        Unknown
    }    
}
