using System;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines a component that tells whether the world is currently changing.
    /// </summary>
    public interface IIsWorldChangingProvider
    {
        /// <summary>
        /// Gets a value indicating whether the world is changing.
        /// </summary>
        bool IsWorldChanging { get; }

        /// <summary>
        /// Occurs when the IsWorldChanging value has changed.
        /// </summary>
        event EventHandler<NewValueEventArgs<bool>> IsWorldChangingChanged;
    }
}
