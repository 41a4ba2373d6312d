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
        Unknown,

        // Names used by the session handler and the device host service
        InternalError = TransportFailure,
        INTERNAL_DEVICE_ERROR = CommandCancelled,
        COMMAND_RESPONSE_TIMEOUT = CommandResponseTimeout
    }    
}
