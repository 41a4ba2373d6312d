using System;

namespace Selrodex.SIMS.Devices.Joystick
{
    /// <summary>
    /// Arguments of Joystick connection
    /// </summary>
    public class JoystickConnectionEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_connected">Bool indicating whether the joystick is connected</param>
        public JoystickConnectionEventArgs(bool _connected)
        {
            // The value is fixed at construction, so a handler sees the state as it was when the
            // event was raised, not the state at the time it runs.
            Connected = _connected;
        }

        /// <summary>
        /// Is the joystick connected?
        /// </summary>
        public bool Connected { get; private set; }
    }
}
