using System;

namespace Selrodex.SIMS.Devices.Joystick
{
    /// <summary>
    /// Type of Joystick Available
    /// </summary>
    public enum JoystickType
    {
        /// <summary>
        /// No Joystick
        /// </summary>
        None,

        /// <summary>
        /// Direct(Generic) Joystick
        /// </summary>
        Direct,

        /// <summary>
        /// Microsoft Controller
        /// </summary>
        X
    }
}
