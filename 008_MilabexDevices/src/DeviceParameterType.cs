/*
 * Lists parameter value kinds numbered 0 to 4, marked for protobuf-net.
 */
using ProtoBuf;
using System;

namespace Milabex.Devices
{ 
    [ProtoContract()]
    public enum DeviceParameterType
    {
        Boolean = 0,
        Byte = 1,
        Integer = 2,
        Double = 3,
        String = 4
    }
}
