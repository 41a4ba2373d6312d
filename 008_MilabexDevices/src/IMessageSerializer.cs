/*
 * Declares stream serialization of device commands and messages, each with its own header. The
 * body deserializers take the command or message type as a parameter, and a separate method reads
 * the header. Each serializer writes to a given destination stream.
 */
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using System.IO;

namespace Milabex.Devices
{
    public interface IMessageSerializer
    {
        IDeviceCommand DeserializeCommand(Stream _sourceStream, DeviceCommandType _commandType);
        DeviceCommandHeader DeserializeCommandHeader(Stream _sourceStream);
        IDeviceMessage DeserializeMessage(Stream _sourceStream, DeviceMessageType _messageType);
        DeviceMessageHeader DeserializeMessageHeader(Stream _sourceStream);
        void SerializeCommand(Stream _destinationStream, IDeviceCommand _command);
        void SerializeCommandHeader(Stream _destinationStream, DeviceCommandHeader _header);
        void SerializeMessage(Stream _destinationStream, IDeviceMessage _message);
        void SerializeMessageHeader(Stream _destinationStream, DeviceMessageHeader _header);
    }
}
