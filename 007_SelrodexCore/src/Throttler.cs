using System;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines a method to call when the throttled event is completed.
    /// </summary>
    /// <typeparam name="TEventArgs">Type of the event argumetns.</typeparam>
    /// <param name="sender">Object that fired the throttled event.</param>
    /// <param name="e">Event argument typed class.</param>
    public delegate void ThrottledEventHandler<TEventArgs>(object sender, TEventArgs e);
}
