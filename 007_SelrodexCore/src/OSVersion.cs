namespace Selrodex.Core
{
    /// <summary>
    /// Defines the windows operating system version.
    /// </summary>
    public enum OSVersion
    {
        /// <summary>
        /// No version.
        /// </summary>
        Undefined,
        /// <summary>
        /// Windows 7.
        /// </summary>
        Windows7,
        /// <summary>
        /// Windows8 or Windows 8.1.
        /// </summary>
        Windows8Or81,
        /// <summary>
        /// Windows 10.
        /// </summary>
        Windows10
    }
}
