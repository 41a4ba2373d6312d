/*
 * Event data holding the ISessionHandler given to its constructor, exposed through a property only
 * this class can set.
 */
using System;

namespace Milabex.Devices
{
    public class SessionStartedEventArgs : EventArgs
    {
        public SessionStartedEventArgs(ISessionHandler _sessionHandler)
        {
            SessionHandler = _sessionHandler;
        }

        public ISessionHandler SessionHandler { get; private set; }
    }
}
