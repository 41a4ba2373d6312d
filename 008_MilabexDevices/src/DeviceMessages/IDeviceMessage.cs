/*
 * Declares a device message with its command's Guid and message type.
 */
using ProtoBuf;

namespace Milabex.Devices.DeviceMessages
{
    public interface IDeviceMessage
    {
        System.Guid CommandId { get; }
        DeviceMessageType MessageType { get; }
    }
}
