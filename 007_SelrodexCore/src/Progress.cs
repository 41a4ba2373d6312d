using System;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines the state of a progress.
    /// </summary>
    public enum ProgressState
    {
        /// <summary>
        /// At least someone has progressed (but not done).
        /// </summary>
        InProgress,
        /// <summary>
        /// The progress has been canceled.
        /// </summary>
        Canceled,
        /// <summary>
        /// The progress is being canceled.
        /// </summary>
        Canceling,
        /// <summary>
        /// The progress is done.
        /// </summary>
        Done
    }

    /// <summary>
    /// Defines a method to call when the progress data is updated.
    /// </summary>
    /// <param name="sender">Progress object.</param>
    public delegate void OnProgressEvent(ProgressInfo sender);
}
