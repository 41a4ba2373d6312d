namespace Selrodex.Core
{
    /// <summary>
    /// Defines a kind of reference for the position indexes.
    /// </summary>
    public enum PositionIndexReference
    {
        /// <summary>
        /// Absolute reference, the index is given in respect to the file.
        /// </summary>
        Absolute = 1,
        /// <summary>
        /// Relative reference, the index is given in respect to the start of the selection.
        /// </summary>
        Relative = 2,    // index relative to selection work.
        /// <summary>
        /// Unknown reference.
        /// </summary>
        Unknown = 0
    }
}
