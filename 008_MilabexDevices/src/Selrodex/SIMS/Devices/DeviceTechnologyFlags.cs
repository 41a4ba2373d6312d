using System;

namespace Selrodex.SIMS.Devices
{
    /// <summary>
    /// Enumaration of instrument scan technology
    /// </summary>
    [Flags]
    public enum DeviceTechnologyFlags
    {
        None = 0,
        Unknown = 1,
        Image = 2,
        UT = 4,
        MFL = 8,
        /// <summary>
        /// All includes Unknown, so it equals 15 (1 + 2 + 4 + 8), not only the three technologies.
        /// </summary>
        All = Image | UT | MFL | Unknown,
    }
}
