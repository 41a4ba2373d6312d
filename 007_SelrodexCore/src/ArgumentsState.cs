namespace Selrodex.Core
{
    /// <summary>
    /// Tells whether the arguments returned by UpdateController.GetEventArguments were already
    /// stored for the current batch.
    /// </summary>
    public enum ArgumentsState
    {
        /// <summary>
        /// A new instance was returned.
        /// </summary>
        Uninitialized,
        /// <summary>
        /// The instance stored earlier in the same batch was returned.
        /// </summary>
        Initialized,
    }
}
