using System;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines a method to call when an object has been updated.
    /// </summary>
    /// <typeparam name="TSender">Type of the object that was updated.</typeparam>
    /// <typeparam name="TArguments">Type of the event arguments.</typeparam>
    /// <param name="sender">Object that was updated.</param>
    /// <param name="arguments">Event arguments.</param>
    public delegate void UpdatedEventHandler<TSender, TArguments>(TSender sender, TArguments arguments) where TArguments : EventArgs;

    /// <summary>
    /// Defines an object that once updated, create an UpdatedEvent instead of changed event.
    /// </summary>
    /// <remarks>UpdatedEvent never incorporates old value or new value, and status of success is never tied with object data.</remarks>
    public interface IUpdateableObject
    {
        /// <summary>
        /// Occurs when the UpdatedData as completed a full update loop cyle.
        /// </summary>
        event UpdatedEventHandler<object, EventArgs> Changed;
    }
}
