/*
 * Converts device commands, device messages and their headers to and from a stream using
 * protobuf-net, writing each object as a base-128 varint length prefix followed by its protobuf
 * body, so several records can follow one another on one stream. The protobuf body carries no
 * class identity, so each typed method is driven by an enum: serializing switches on the object's
 * own CommandType or MessageType, while deserializing relies on the type the caller passes in.
 * Headers are read and written as separate length-prefixed records, so a reader must take records
 * off the stream in the order the writer put them there.
 */
using System;
using System.IO;
using ProtoBuf;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;

namespace Milabex.Devices
{
    /// <summary>
    /// Keeps no state between calls; each method works only on the stream and object passed in.
    /// </summary>
    public class ProtobufSerializer : IMessageSerializer
    {
        /// <summary>
        /// Reads one length-prefixed command from the stream and returns it as the concrete class
        /// chosen by _commandType. The enum is the only thing deciding the class; the bytes are
        /// decoded by field number, so a wrong type would map the body's fields onto another
        /// class's properties rather than being detected here.
        /// </summary>
        public IDeviceCommand DeserializeCommand(Stream _sourceStream, DeviceCommandType _commandType)
        {
            // This switch and the one in SerializeCommand handle the same 26 command types, in
            // different orders; a new type needs a case here and there, or the default throws on
            // one side.
            switch (_commandType)
            {
                case DeviceCommandType.BeginAScanAcquisition:
                    // Base128 style reads a varint length first, then exactly that many bytes as
                    // the body: a prefix of 0xAC 0x02 means 0x2C + 2×128 = 300 bytes, while a body
                    // under 128 bytes has a single prefix byte.
                    return Serializer.DeserializeWithLengthPrefix<BeginAScanAcquisitionCommand>(_sourceStream, PrefixStyle.Base128);                
                case DeviceCommandType.EndAScanAcquisition:
                    return Serializer.DeserializeWithLengthPrefix<EndAScanAcquisitionCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.BeginMFLScanAquisition:
                    return Serializer.DeserializeWithLengthPrefix<BeginMFLScanAcquisitionCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.EndMFLScanAquisition:
                    return Serializer.DeserializeWithLengthPrefix<EndMFLScanAcquisitionCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetDeviceParameter:
                    return Serializer.DeserializeWithLengthPrefix<SetDeviceParameterCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetDeviceCalibration:
                    return Serializer.DeserializeWithLengthPrefix<SetDeviceCalibrationCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.GetDeviceCalibration:
                    return Serializer.DeserializeWithLengthPrefix<GetDeviceCalibrationCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetDeviceParameters:
                    return Serializer.DeserializeWithLengthPrefix<SetDeviceParametersCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.RequestHeartbeat:
                    return Serializer.DeserializeWithLengthPrefix<RequestHeartbeatCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.ResetDevice:
                    return Serializer.DeserializeWithLengthPrefix<ResetDeviceCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.ShutdownDevice:
                    return Serializer.DeserializeWithLengthPrefix<ShutdownDeviceCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.RequestControlGroupState:
                    return Serializer.DeserializeWithLengthPrefix<RequestControlGroupStateCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.InitialiseDevice:
                    return Serializer.DeserializeWithLengthPrefix<InitialiseDeviceCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetDevicePositionRelative:
                    return Serializer.DeserializeWithLengthPrefix<SetDevicePositionRelativeCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetDevicePositionAbsolute:
                    return Serializer.DeserializeWithLengthPrefix<SetDevicePositionAbsoluteCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetDeviceOrientationRelative:
                    return Serializer.DeserializeWithLengthPrefix<SetDeviceOrientationRelativeCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetDeviceOrientationAbsolute:
                    return Serializer.DeserializeWithLengthPrefix<SetDeviceOrientationAbsoluteCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetMotorSpeeds:
                    return Serializer.DeserializeWithLengthPrefix<SetMotorSpeedsCommand>(_sourceStream, PrefixStyle.Base128);
                // The SetJoystickPosition value is decoded as SetJoystickDriveCommand;
                // SerializeCommand uses the same pairing, so both ends agree.
                case DeviceCommandType.SetJoystickPosition:
                    return Serializer.DeserializeWithLengthPrefix<SetJoystickDriveCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.ResetEncoders:
                    return Serializer.DeserializeWithLengthPrefix<ResetEncodersCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetDeviceProbePosition:
                    return Serializer.DeserializeWithLengthPrefix<SetDeviceProbePositionCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.StopDevice:
                    return Serializer.DeserializeWithLengthPrefix<StopDeviceCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.SetLedState:
                    return Serializer.DeserializeWithLengthPrefix<SetLedStateCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.UpdateFirmware:
                    return Serializer.DeserializeWithLengthPrefix<UpdateFirmwareCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.ResetLocation:
                    return Serializer.DeserializeWithLengthPrefix<ResetLocationCommand>(_sourceStream, PrefixStyle.Base128);
                case DeviceCommandType.DeviceAttached:
                    return Serializer.DeserializeWithLengthPrefix<DeviceAttachedCommand>(_sourceStream, PrefixStyle.Base128);
                // Any enum value without a case, including one cast from an unknown integer, ends
                // here with a plain System.Exception; nothing is read from the stream before it
                // throws.
                default:
                    throw new Exception("Unhandled command");
            }
        }

        /// <summary>
        /// Reads one length-prefixed DeviceCommandHeader; it is a record of its own, so it must be
        /// read at the point in the stream where SerializeCommandHeader wrote it, separate from the
        /// command body.
        /// </summary>
        public DeviceCommandHeader DeserializeCommandHeader(Stream _sourceStream)
        {
            // The prefix lets the header be read without knowing its size in advance: a 5-byte
            // header is preceded by the single byte 0x05.
            return Serializer.DeserializeWithLengthPrefix<DeviceCommandHeader>(_sourceStream, PrefixStyle.Base128);
        }

        /// <summary>
        /// Reads one length-prefixed message whose class is picked only by _messageType, mirroring
        /// DeserializeCommand. For example, BatteryStatus yields a BatteryStatusMessage whose tags
        /// 1 to 9 fill CommandId, BatteryId, BatteryLevel and the rest; its MessageType property is
        /// computed from its class and is never read from the bytes.
        /// </summary>
        public IDeviceMessage DeserializeMessage(Stream _sourceStream, DeviceMessageType _messageType)
        {
            // This switch and the one in SerializeMessage cover the same 14 message types; keep
            // them in step when adding one.
            switch (_messageType)
            {
                case DeviceMessageType.DeviceCommandResponse:
                    return Serializer.DeserializeWithLengthPrefix<DeviceCommandResponseMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.DeviceConnected:
                    return Serializer.DeserializeWithLengthPrefix<DeviceConnectedMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.DeviceIntroduction:
                    return Serializer.DeserializeWithLengthPrefix<DeviceIntroductionMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.DeviceLocation:
                    return Serializer.DeserializeWithLengthPrefix<DeviceLocationMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.DeviceInformation:
                    return Serializer.DeserializeWithLengthPrefix<DeviceInformationMessage>(_sourceStream, PrefixStyle.Base128);
                // ImageAcquired is decoded into the ImageAquiredMessage class, spelled as the
                // class is; SerializeMessage writes the same class for that value.
                case DeviceMessageType.ImageAcquired:
                    return Serializer.DeserializeWithLengthPrefix<ImageAquiredMessage>(_sourceStream, PrefixStyle.Base128);
                // AScanAcquiredMessage is read by tags 1, 2 and 4, filling CommandId,
                // AScanDataType and the AScanData byte array.
                case DeviceMessageType.AScanAcquired:
                    return Serializer.DeserializeWithLengthPrefix<AScanAcquiredMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.AScanAcquisitionFailed:
                    return Serializer.DeserializeWithLengthPrefix<AScanAcquisitionFailedMessage>(_sourceStream, PrefixStyle.Base128);
                // MFLScanAcquired decodes into MFLScanAquiredMessage, spelled as the class is;
                // SerializeMessage writes the same class.
                case DeviceMessageType.MFLScanAcquired:
                    return Serializer.DeserializeWithLengthPrefix<MFLScanAquiredMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.DeviceStateChanged:
                    return Serializer.DeserializeWithLengthPrefix<DeviceStateChangedMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.DeviceControlGroupState:
                    return Serializer.DeserializeWithLengthPrefix<DeviceControlGroupStateMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.EmergencyStop:
                    return Serializer.DeserializeWithLengthPrefix<EmergencyStopMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.BatteryStatus:
                    return Serializer.DeserializeWithLengthPrefix<BatteryStatusMessage>(_sourceStream, PrefixStyle.Base128);
                case DeviceMessageType.DeviceDetached:
                    return Serializer.DeserializeWithLengthPrefix<DeviceDetachedMessage>(_sourceStream, PrefixStyle.Base128);
                // Unknown or uncased message types throw a plain System.Exception before any bytes
                // are consumed.
                default:
                    throw new Exception("Unhandled message");
            }
        }

        /// <summary>
        /// Reads one length-prefixed DeviceMessageHeader, the counterpart of
        /// SerializeMessageHeader; like the command header it is its own record on the stream.
        /// </summary>
        public DeviceMessageHeader DeserializeMessageHeader(Stream _sourceStream)
        {
            return Serializer.DeserializeWithLengthPrefix<DeviceMessageHeader>(_sourceStream, PrefixStyle.Base128);
        }

        /// <summary>
        /// Writes _command with a length prefix, choosing the class from the command's own
        /// CommandType. The explicit generic argument names the concrete class so the serializer
        /// works with that class's contract rather than with the IDeviceCommand interface.
        /// </summary>
        public void SerializeCommand(Stream _destinationStream, IDeviceCommand _command)
        {
            // A null _command throws NullReferenceException on this CommandType read, before
            // anything is written.
            switch(_command.CommandType)
            {
                case DeviceCommandType.BeginAScanAcquisition:
                    // Each cast trusts CommandType: an object whose CommandType names a different
                    // class makes the cast throw InvalidCastException, again before the stream is
                    // touched.
                    Serializer.SerializeWithLengthPrefix<BeginAScanAcquisitionCommand>(_destinationStream, (BeginAScanAcquisitionCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.EndAScanAcquisition:
                    Serializer.SerializeWithLengthPrefix<EndAScanAcquisitionCommand>(_destinationStream, (EndAScanAcquisitionCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.BeginMFLScanAquisition:
                    Serializer.SerializeWithLengthPrefix<BeginMFLScanAcquisitionCommand>(_destinationStream, (BeginMFLScanAcquisitionCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.EndMFLScanAquisition:
                    Serializer.SerializeWithLengthPrefix<EndMFLScanAcquisitionCommand>(_destinationStream, (EndMFLScanAcquisitionCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetDeviceParameter:
                    Serializer.SerializeWithLengthPrefix<SetDeviceParameterCommand>(_destinationStream, (SetDeviceParameterCommand)_command, PrefixStyle.Base128);
                    break;
                // SetDeviceParameters and SetDeviceParameter are distinct values with distinct
                // classes; both have cases in each direction.
                case DeviceCommandType.SetDeviceParameters:
                    Serializer.SerializeWithLengthPrefix<SetDeviceParametersCommand>(_destinationStream, (SetDeviceParametersCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetDeviceCalibration:
                    Serializer.SerializeWithLengthPrefix<SetDeviceCalibrationCommand>(_destinationStream, (SetDeviceCalibrationCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.GetDeviceCalibration:
                    Serializer.SerializeWithLengthPrefix<GetDeviceCalibrationCommand>(_destinationStream, (GetDeviceCalibrationCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.RequestHeartbeat:
                    Serializer.SerializeWithLengthPrefix<RequestHeartbeatCommand>(_destinationStream, (RequestHeartbeatCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.ResetDevice:
                    Serializer.SerializeWithLengthPrefix<ResetDeviceCommand>(_destinationStream, (ResetDeviceCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.RequestControlGroupState:
                    Serializer.SerializeWithLengthPrefix<RequestControlGroupStateCommand>(_destinationStream, (RequestControlGroupStateCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.InitialiseDevice:
                    Serializer.SerializeWithLengthPrefix<InitialiseDeviceCommand>(_destinationStream, (InitialiseDeviceCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.ShutdownDevice:
                    Serializer.SerializeWithLengthPrefix<ShutdownDeviceCommand>(_destinationStream, (ShutdownDeviceCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetDeviceOrientationAbsolute:
                    Serializer.SerializeWithLengthPrefix<SetDeviceOrientationAbsoluteCommand>(_destinationStream, (SetDeviceOrientationAbsoluteCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetDevicePositionAbsolute:
                    Serializer.SerializeWithLengthPrefix<SetDevicePositionAbsoluteCommand>(_destinationStream, (SetDevicePositionAbsoluteCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetDeviceOrientationRelative:
                    Serializer.SerializeWithLengthPrefix<SetDeviceOrientationRelativeCommand>(_destinationStream, (SetDeviceOrientationRelativeCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetDevicePositionRelative:
                    Serializer.SerializeWithLengthPrefix<SetDevicePositionRelativeCommand>(_destinationStream, (SetDevicePositionRelativeCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetMotorSpeeds:
                    Serializer.SerializeWithLengthPrefix<SetMotorSpeedsCommand>(_destinationStream, (SetMotorSpeedsCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetJoystickPosition:
                    Serializer.SerializeWithLengthPrefix<SetJoystickDriveCommand>(_destinationStream, (SetJoystickDriveCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.ResetEncoders:
                    Serializer.SerializeWithLengthPrefix<ResetEncodersCommand>(_destinationStream, (ResetEncodersCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetDeviceProbePosition:
                    Serializer.SerializeWithLengthPrefix<SetDeviceProbePositionCommand>(_destinationStream, (SetDeviceProbePositionCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.StopDevice:
                    Serializer.SerializeWithLengthPrefix<StopDeviceCommand>(_destinationStream, (StopDeviceCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.SetLedState:
                    Serializer.SerializeWithLengthPrefix<SetLedStateCommand>(_destinationStream, (SetLedStateCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.UpdateFirmware:
                    Serializer.SerializeWithLengthPrefix<UpdateFirmwareCommand>(_destinationStream, (UpdateFirmwareCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.ResetLocation:
                    Serializer.SerializeWithLengthPrefix<ResetLocationCommand>(_destinationStream, (ResetLocationCommand)_command, PrefixStyle.Base128);
                    break;
                case DeviceCommandType.DeviceAttached:
                    Serializer.SerializeWithLengthPrefix<DeviceAttachedCommand>(_destinationStream, (DeviceAttachedCommand)_command, PrefixStyle.Base128);
                    break;
                // Types without a case throw System.Exception, and this call writes nothing to the
                // stream.
                default:
                    throw new Exception("Unhandled command");
            }
        }

        /// <summary>
        /// Writes the header as its own length-prefixed record, with the generic type inferred as
        /// DeviceCommandHeader from the parameter. A peer reading with DeserializeCommandHeader
        /// must meet it at the same position in the stream.
        /// </summary>
        public void SerializeCommandHeader(Stream _destinationStream, DeviceCommandHeader _header)
        {
            Serializer.SerializeWithLengthPrefix(_destinationStream, _header, PrefixStyle.Base128);
        }

        /// <summary>
        /// Writes _message with a length prefix, choosing the class from the message's MessageType.
        /// In AScanAcquiredMessage, AScanAcquisitionFailedMessage and BatteryStatusMessage,
        /// MessageType is a get-only constant without a ProtoMember attribute, so it is not among
        /// the written fields; the reading side has to supply the type to DeserializeMessage
        /// itself.
        /// </summary>
        public void SerializeMessage(Stream _destinationStream, IDeviceMessage _message)
        {
            // A null _message throws NullReferenceException on this MessageType read, and an
            // object whose MessageType disagrees with its real class fails on the cast below.
            switch (_message.MessageType)
            {
                case DeviceMessageType.DeviceIntroduction:
                    Serializer.SerializeWithLengthPrefix<DeviceIntroductionMessage>(_destinationStream, (DeviceIntroductionMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.DeviceLocation:
                    Serializer.SerializeWithLengthPrefix<DeviceLocationMessage>(_destinationStream, (DeviceLocationMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.DeviceInformation:
                    Serializer.SerializeWithLengthPrefix<DeviceInformationMessage>(_destinationStream, (DeviceInformationMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.MFLScanAcquired:
                    Serializer.SerializeWithLengthPrefix<MFLScanAquiredMessage>(_destinationStream, (MFLScanAquiredMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.AScanAcquired:
                    // AScanAcquiredMessage writes CommandId, AScanDataType and AScanData under
                    // tags 1, 2 and 4; changing those numbers would stop a peer that uses the
                    // current tags from reading them.
                    Serializer.SerializeWithLengthPrefix<AScanAcquiredMessage>(_destinationStream, (AScanAcquiredMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.AScanAcquisitionFailed:
                    Serializer.SerializeWithLengthPrefix<AScanAcquisitionFailedMessage>(_destinationStream, (AScanAcquisitionFailedMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.ImageAcquired:
                    Serializer.SerializeWithLengthPrefix<ImageAquiredMessage>(_destinationStream, (ImageAquiredMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.DeviceCommandResponse:
                    Serializer.SerializeWithLengthPrefix<DeviceCommandResponseMessage>(_destinationStream, (DeviceCommandResponseMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.DeviceConnected:
                    Serializer.SerializeWithLengthPrefix<DeviceConnectedMessage>(_destinationStream, (DeviceConnectedMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.DeviceStateChanged:
                    Serializer.SerializeWithLengthPrefix<DeviceStateChangedMessage>(_destinationStream, (DeviceStateChangedMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.DeviceControlGroupState:
                    Serializer.SerializeWithLengthPrefix<DeviceControlGroupStateMessage>(_destinationStream, (DeviceControlGroupStateMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.EmergencyStop:
                    Serializer.SerializeWithLengthPrefix<EmergencyStopMessage>(_destinationStream, (EmergencyStopMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.BatteryStatus:
                    Serializer.SerializeWithLengthPrefix<BatteryStatusMessage>(_destinationStream, (BatteryStatusMessage)_message, PrefixStyle.Base128);
                    break;
                case DeviceMessageType.DeviceDetached:
                    Serializer.SerializeWithLengthPrefix<DeviceDetachedMessage>(_destinationStream, (DeviceDetachedMessage)_message, PrefixStyle.Base128);
                    break;
                // Unhandled types throw a plain System.Exception, and this call writes nothing.
                default:
                    throw new Exception("Unhandled message");
            }
        }

        /// <summary>
        /// Writes the message header as a standalone length-prefixed record, with the generic type
        /// inferred as DeviceMessageHeader; DeserializeMessageHeader reads it back.
        /// </summary>
        public void SerializeMessageHeader(Stream _destinationStream, DeviceMessageHeader _header)
        {
            Serializer.SerializeWithLengthPrefix(_destinationStream, _header, PrefixStyle.Base128);
        }
    }
}
