namespace Selrodex.Core
{
    /// <summary>
    ///     Which element an Either holds.
    /// </summary>
    public enum EitherStatus
    {
        /// <summary>
        ///     Neither side, as in a default-constructed Either.
        /// </summary>
        Bottom = 0,
        /// <summary>
        ///     The left element is held.
        /// </summary>
        Left,
        /// <summary>
        ///     The right element is held.
        /// </summary>
        Right,
    }
}
