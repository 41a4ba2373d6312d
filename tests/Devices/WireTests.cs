/*
 * Round-trips device commands and messages through ProtobufSerializer on a MemoryStream. The first
 * test finds every concrete command and message type by reflection and writes each one as a header
 * plus a body into one stream. It then reads them back in the same order and requires the stream
 * to be consumed exactly. The other tests check that false flags, location fields and a device
 * specification read from XML survive a round trip field by field.
 */
using System;
using System.IO;
using System.Linq;
using Milabex.Devices;
using Milabex.Devices.Common;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// ProtobufSerializer records (length-prefixed header, then body) and the device specification they carry.
    /// </summary>
    public class WireTests
    {
        /// <summary>
        /// Published by the controller itself on its broker, never sent by a robot.
        /// </summary>
        private static readonly Type[] s_localMessages = { typeof(DeviceErrorMessage), typeof(DeviceConnectedMessage), typeof(DeviceDisconnectedMessage), typeof(RobotsConnectedMessage) };

        [Fact]
        public void EveryCommandAndMessageTypeCrossesOneStreamInOrder()
        {
            // Activator.CreateInstance builds each type found here, so every concrete command and
            // message type needs a public parameterless constructor.
            var types = typeof(IDeviceCommand).Assembly.GetTypes().Where(_t => !_t.IsAbstract && !_t.IsInterface);
            var commands = types.Where(typeof(IDeviceCommand).IsAssignableFrom).Select(_t => (IDeviceCommand) Activator.CreateInstance(_t)).ToList();
            var messages = types.Where(_t => typeof(IDeviceMessage).IsAssignableFrom(_t) && !s_localMessages.Contains(_t)).Select(_t => (IDeviceMessage) Activator.CreateInstance(_t)).ToList();
            commands.ForEach(_c => _c.CommandId = Guid.NewGuid());
            // CommandId is set through reflection on each message's own type. A message type
            // without a writable CommandId property makes this line throw.
            messages.ForEach(_m => _m.GetType().GetProperty("CommandId").SetValue(_m, Guid.NewGuid()));
            var serializer = new ProtobufSerializer();
            var stream = new MemoryStream();

            foreach (var command in commands)
            {
                // Each record is written as a header and then a body, because the reader takes the
                // body's class from the header's type.
                serializer.SerializeCommandHeader(stream, new DeviceCommandHeader { CommandType = command.CommandType });
                serializer.SerializeCommand(stream, command);
            }
            foreach (var message in messages)
            {
                serializer.SerializeMessageHeader(stream, new DeviceMessageHeader { MessageType = message.MessageType });
                serializer.SerializeMessage(stream, message);
            }
            stream.Position = 0;

            foreach (var command in commands)
            {
                var read = serializer.DeserializeCommand(stream, serializer.DeserializeCommandHeader(stream).CommandType);
                // Fresh GUIDs per object mean a body read against the wrong record shows up as a
                // mismatch, not just a type match.
                Assert.Equal((command.GetType(), command.CommandId), (read.GetType(), read.CommandId));
            }
            foreach (var message in messages)
            {
                var read = serializer.DeserializeMessage(stream, serializer.DeserializeMessageHeader(stream).MessageType);
                Assert.Equal((message.GetType(), message.CommandId), (read.GetType(), read.CommandId));
            }
            // Position equal to Length shows that no bytes were left over and none were read past
            // the last record.
            Assert.Equal(stream.Length, stream.Position);
            // The reflection scan must include these two command types, so they are asserted by
            // name.
            Assert.Contains(commands, _c => _c is SetDeviceParametersCommand);
            Assert.Contains(commands, _c => _c is SetDeviceOrientationRelativeCommand);
        }

        [Fact]
        public void FalseFlagsAndEveryLocationFieldArriveAsSent()
        {
            var serializer = new ProtobufSerializer();
            var stream = new MemoryStream();
            // These two are written without headers, so the reads below name each type themselves
            // and must come in the same order.
            serializer.SerializeCommand(stream, new ResetLocationCommand { ResetOrientation = false, ResetPosition = false });
            serializer.SerializeMessage(stream, new DeviceLocationMessage { Encoders = new[] { 4, 5 }, Orientation = new DeviceOrientation(1, 2, 3, 0, 0, 0, 1), Acceleration = new DeviceAcceleration { X = 6 } });
            stream.Position = 0;

            var reset = (ResetLocationCommand) serializer.DeserializeCommand(stream, DeviceCommandType.ResetLocation);
            var location = (DeviceLocationMessage) serializer.DeserializeMessage(stream, DeviceMessageType.DeviceLocation);

            Assert.Equal((false, false), (reset.ResetOrientation, reset.ResetPosition));
            Assert.Equal(new[] { 4, 5 }, location.Encoders);
            // The orientation's first and third constructor values are expected back as Yaw and
            // Roll.
            Assert.Equal((1.0, 3.0, 6.0), (location.Orientation.Yaw, location.Orientation.Roll, location.Acceleration.X));
        }

        [Fact]
        public void ASpecificationReadFromXmlCrossesTheWireWhole()
        {
            var specification = TestDevice.ReadSpecification(TestDevice.Spec);
            var serializer = new ProtobufSerializer();
            var stream = new MemoryStream();
            serializer.SerializeMessage(stream, new DeviceIntroductionMessage { SessionId = Guid.NewGuid(), DeviceSpecification = specification });
            stream.Position = 0;

            var read = ((DeviceIntroductionMessage) serializer.DeserializeMessage(stream, DeviceMessageType.DeviceIntroduction)).DeviceSpecification;

            // The same checks run on the XML-read source and on the deserialized copy, so a
            // failure points at either the XML reader or the wire.
            foreach (var s in new[] { specification, read })
            {
                Assert.Equal(("TestRobot", "TR-1", 3), (s.DeviceName, s.DeviceId, s.MinimumProtocolVersionSupported));
                var firmware = s.FirmwareVersions.Single();
                Assert.Equal(("Host", "1.2", new DateTime(2020, 5, 4)), (firmware.FirmwareId, firmware.VersionNumber, firmware.ReleaseDate));
                var group = (DeviceParameterGroup) s.Parameters.Single();
                Assert.Equal(("Drive", 2), (group.Name, group.Children.Count()));
                // GetParameter finds parameters inside the Drive group, compares values as
                // serialized text, and returns null for an unknown key.
                Assert.Equal("5", s.GetParameter("Speed").SerializedValue);
                Assert.Equal(new[] { "A:Auto", "M:Manual" }, s.GetParameter("Mode").ListValues.Select(_v => _v.Key + ":" + _v.Name));
                Assert.Null(s.GetParameter("Missing"));
                var control = (DeviceOutputAnalogueControl) ((DeviceControlGroup) s.Controls.Single()).Children.Single();
                Assert.Equal(("Led", "9"), (control.Key, control.Properties.Single(_p => _p.Name == "Max").Value));
            }
        }
    }
}
