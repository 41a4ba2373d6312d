using System;

namespace Selrodex.SIMS.Devices.Joystick
{
    /// <summary>
    /// Supported Stick Mechanism
    /// </summary>
    public enum StickTypes
    {
        /// <summary>
        /// Single Stick
        /// </summary>
        Single,

        /// <summary>
        /// Dual Stick
        /// </summary>
        Dual

    }
}
