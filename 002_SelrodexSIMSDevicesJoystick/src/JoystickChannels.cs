namespace Selrodex.SIMS.Devices.Joystick
{
    /// <summary>
    /// Names the six raw axes of a state, so any of them can be chosen for each stick direction.
    /// </summary>
    public enum JoystickChannels
    {
        /// <summary>
        /// X
        /// </summary>
        X,

        /// <summary>
        /// Y
        /// </summary>
        Y,

        /// <summary>
        /// Z
        /// </summary>
        Z,

        /// <summary>
        /// Rotation X
        /// </summary>
        RotationX,

        /// <summary>
        /// Rotation Y
        /// </summary>
        RotationY,

        /// <summary>
        /// Rotation Z
        /// </summary>
        RotationZ

    }
}
