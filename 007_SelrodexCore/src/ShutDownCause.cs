using System;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines the cause of the shutdown to help restart the applicaiton correctly.
    /// </summary>
    [Flags]
    public enum ShutDownCause
    {
        /// <summary>
        /// No restart cause, normal termination.
        /// </summary>
        Normal = 0x00,
        /// <summary>
        /// This cause should only be used when the remote control service as shutdown the application normally.
        /// </summary>
        RemoteControlServiceShutdown = 0x01,
        /// <summary>
        /// This cause should only be used when the application terminates from an error.
        /// </summary>
        Error = 0x02,
    }
}
