/*
 * Declares an empty internal class with no members and no protobuf contract attribute.
 */
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    class CScanAquiredMessage
    {
    }
}
