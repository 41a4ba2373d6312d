using System;
using System.Linq;
using System.Threading;
using Selrodex.Core;

namespace Selrodex.Core
{
    /// <summary>
    /// Class methods delivering <see cref="ThrottledEventHandler{T}"/> factories.
    /// </summary>
    public static class ThrottledEventHandlerFactory
    {
        /// <summary>
        /// Raise an event instance (which must have been created by a throttle event handler factory) with the args provided.
        /// </summary>
        /// <param name="_handler">The <see cref="ThrottledEventHandler{T}"/> handler to raise.</param>
        /// <param name="_sender">The sender of the event.</param>
        /// <param name="_arg">The event arguments.</param>
        /// <typeparam name="T">The type of the event argument.</typeparam>
        /// <exception cref="Exception">
        /// When the event handler is not handled by the appropriate sender.
        /// </exception>
        public static void SafeRaiseEvent<T>(this ThrottledEventHandler<T> _handler, object _sender, T _arg)
        {
            // Only the delegate produced by Create holds the throttling state, so it alone is
            // invoked.
            if(_handler.GetInvocationList().FirstOrDefault(FromFactory) is ThrottledEventHandler<T> factoryEvent)
            {
                factoryEvent(_sender, _arg);
            }
            else
            {
                throw new Exception("SafeRaiseEvent can only be called if " + s_Signature + ".Create() was added to the event subscriptions.");
            }
        }
        
        /// <summary>
        /// Create a <see cref="ThrottledEventHandler{EventArgs}"/>.
        /// </summary>
        /// <param name="_eventGetter">A getter for the <see cref="ThrottledEventHandler{EventArgs}"/></param>
        /// <param name="_timeSpan">Delay between two handler raises</param>
        /// <returns>
        /// The created <see cref="ThrottledEventHandler{T}"/>.
        /// </returns>
        public static ThrottledEventHandler<EventArgs> Create(Func<ThrottledEventHandler<EventArgs>> _eventGetter, 
            TimeSpan _timeSpan)
        {
            return Create<EventArgs>(_eventGetter, _timeSpan);
        }

        /// <summary>
        /// Create a <see cref="ThrottledEventHandler{T}"/> containing TEventArgs type.
        /// </summary>
        /// <param name="_handlerGetter">A getter for the <see cref="ThrottledEventHandler{T}"/></param>
        /// <param name="_timeSpan">Delay between two handler raises</param>
        /// <typeparam name="TEventArgs">The type of the event argument.</typeparam>
        /// <returns>
        /// The created <see cref="ThrottledEventHandler{T}"/>.
        /// </returns>
        public static ThrottledEventHandler<TEventArgs> Create<TEventArgs>(
            Func<ThrottledEventHandler<TEventArgs>> _handlerGetter, TimeSpan _timeSpan)
        {
            // MinValue makes the first raise go through at once.
            DateTime lastRaiseEventTime = DateTime.MinValue;
            Timer timer = null;
            TimeSpan noPeriod = TimeSpan.FromMilliseconds(-1);
            object throttleLock = new object();
            (object Sender, TEventArgs Arg) args = default;
            return (sender, eventArg) =>
            {
                lock (throttleLock)
                {
                    args = (sender, eventArg);
                    // UTC is used here, so local clock changes such as daylight saving do not shift the throttle window.
                    var delta = DateTime.UtcNow - lastRaiseEventTime;
                    // The immediate path runs under the same lock as the pending timer callback,
                    // and leaves a pending timer to raise the latest arguments.
                    if (delta > _timeSpan && timer == null)
                    {
                        lastRaiseEventTime = SafeRaiseEventAndReset(_handlerGetter(), ref timer, args);
                    }
                    else
                    {
                        // At most one timer is pending; it fires with whatever arguments are
                        // latest then.
                        if (timer == null)
                        {
                            timer = new Timer(_ =>
                            {
                                lock (throttleLock)
                                {
                                    lastRaiseEventTime = SafeRaiseEventAndReset(_handlerGetter(), ref timer, args);
                                }
                            });
                            // _timeSpan minus delta is the rest of the window, e.g. 500 ms with
                            // 200 ms passed waits 300 ms.
                            timer?.Change(_timeSpan - delta, noPeriod);
                        }
                    }
                }
            };
        }

        private static DateTime SafeRaiseEventAndReset<TEventArgs>(ThrottledEventHandler<TEventArgs> _eventHandler, ref Timer _timer, (object Sender, TEventArgs Arg) _args)
        {
            // Skips the factory delegate itself so that raising does not recurse into the
            // throttler.
            _eventHandler?.GetInvocationList().Where(handler => !FromFactory(handler)).SafeRaiseInvocations<ThrottledEventHandler<TEventArgs>>(handler => handler(_args.Sender, _args.Arg), _args.Sender);
            var result = DateTime.UtcNow;
            _timer?.Dispose();
            // Clears the captured timer so that the next throttled raise starts a new one.
            _timer = null;
            return result;
        }

        private static readonly string s_Signature = typeof(ThrottledEventHandlerFactory).FullName;
        /// <summary>
        /// The lambda's closure class is nested in this factory, so its ReflectedType names the
        /// factory; delegates with no Target or no ReflectedType do not match.
        /// </summary>
        private static readonly Func<Delegate, bool> FromFactory = del => del?.Target?.GetType().ReflectedType?.FullName == s_Signature;
    }
}
