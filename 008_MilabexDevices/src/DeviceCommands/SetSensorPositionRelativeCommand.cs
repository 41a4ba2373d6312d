/*
 * Protobuf contract with no members, so an instance writes no fields.
 */
using ProtoBuf;

namespace Milabex.Devices.DeviceCommands
{
    [ProtoContract]
    public class SetSensorPositionRelativeCommand
    {
    }
}
