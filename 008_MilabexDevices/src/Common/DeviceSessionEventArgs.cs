/*
 * Event data carrying the id of the device session an event concerns, such as a lost session.
 */
#region

using System;

#endregion

namespace Milabex.Devices.Common
{
  public class DeviceSessionEventArgs : EventArgs
  {
    public DeviceSessionEventArgs(Guid _sessionId)
    {
      SessionId = _sessionId;
    }
    
    public Guid SessionId { get; private set; }
  }
}
