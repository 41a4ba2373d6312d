namespace Selrodex.SIMS.Devices.Joystick
{
    /// <summary>
    /// Algorithms
    /// </summary>
    public enum SingleStickDriveAlgorithms
    {
        /// <summary>
        /// Default
        /// </summary>
        Default,

        /// <summary>
        /// A single-stick drive scheme that is selected by name.
        /// </summary>
        Diamond_Coordinates
    }
}
