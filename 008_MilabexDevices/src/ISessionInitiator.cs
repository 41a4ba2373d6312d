/*
 * Declares starting session setup, optionally at a given IP, and stopping it.
 */
using System;

namespace Milabex.Devices
{
    public interface ISessionInitiator
    {
        void Start();
        void StartWithIP(string IPAddress);            
        void Stop();
        event EventHandler<SessionStartedEventArgs> SessionStarted;
    }
}
