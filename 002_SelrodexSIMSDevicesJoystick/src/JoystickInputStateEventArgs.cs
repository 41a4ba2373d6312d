using System;
using Selrodex.SIMS.Devices.Joystick;

namespace Selrodex.SIMS.Devices.Joystick
{
    /// <summary>
    /// Arguments of Joystick Input State
    /// </summary>
    public class JoystickInputStateEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_joystickState">State Of the Joystick</param>
        public JoystickInputStateEventArgs(JoystickState _joystickState)
        {
            // Holds a copy of the struct, so changes made by a handler to its own copy never reach
            // the service or other handlers.
            this.JoystickState = _joystickState;
        }

        /// <summary>
        /// State of the joystick
        /// </summary>
        public JoystickState JoystickState { get; private set; }
    }
}
