/*
 * Tells immediate from deferred notifications, values 0 and 1, marked for protobuf-net.
 */
using ProtoBuf;

namespace Milabex.Devices.DeviceSpecificationMarkup
{    
    [ProtoContract()]
    public enum DeviceNotificationType
    {        
        Immediate = 0,        
        Deferred = 1
    }
}
