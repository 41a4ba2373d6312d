/*
 * Runs a controller's DeviceManagerService against a robot's DeviceHost through RobotSession,
 * which supplies Controller, Robot, Device and SessionId. Each test checks one stage of a session:
 * connection and heartbeats, command replies, timeouts and cancellation, parameter edits, firmware
 * pushes, command queuing with device messages, reconnection after a controller restart, and
 * unload. Events arrive on other threads, so most checks poll with Wait.Until instead of asserting
 * at once. FolderFirmwareUpdateHandler installs packages into a test folder, so the firmware test
 * can read back the files it writes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Milabex.Devices;
using Milabex.Devices.Common;
using Milabex.Devices.Common.Firmware;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// The controller's DeviceManagerService and the robot's DeviceHost in one session over 127.0.0.1.
    /// </summary>
    [Collection(ControllerPorts.Name)]
    public class SessionTests
    {
        [Fact]
        public void ControllerOpensKeepsAndReportsTheEndOfARobotSession()
        {
            using (var session = new RobotSession())
            {
                var manager = session.Controller.DeviceManager;
                // These locals are written by the broker and event handlers on other threads and
                // read back by the Wait.Until polls below.
                var errors = 0;
                var lost = Guid.Empty;
                session.Controller.MessageBroker.Subscribe(DeviceMessageType.DeviceError, (_sessionId, _message) => errors++);
                manager.DeviceSessionLost += (_sender, _e) => lost = _e.SessionId;

                Assert.Equal(session.SessionId, session.Connected.Single());
                Assert.Equal("TestRobot", manager.GetDevice(session.SessionId).DeviceSpecification.DeviceName);
                // Waiting for a heartbeat shows the session carries traffic before the robot is
                // stopped.
                Wait.Until(() => manager.HearbeatCounter >= 1, "a heartbeat");

                session.Robot.Stop();

                // The controller reports the robot leaving first as one DeviceError, and only
                // later raises DeviceSessionLost, which is given up to 6000 ms.
                Wait.Until(() => errors == 1, "the controller to see the robot leave");
                Wait.Until(() => lost == session.SessionId, "the lost session", 6000);
            }
        }

        [Fact]
        public async Task CommandsReachTheDeviceAndRepliesOrTimeoutsComeBack()
        {
            using (var session = new RobotSession())
            {
                var service = session.Controller;
                // SendCommand returns no reply, so the test confirms delivery by polling what the
                // device has received.
                service.SendCommand(session.SessionId, new InitialiseDeviceCommand());
                Wait.Until(() => session.Device.Received().Any(_c => _c is InitialiseDeviceCommand), "the command");
                // The command was built without an id, so a non-empty CommandId at the device
                // shows that one was assigned on the way.
                Assert.NotEqual(Guid.Empty, session.Device.Received()[0].CommandId);

                var reply = await service.SendCommandAndAwaitResponseAsync(session.SessionId, new GetDeviceCalibrationCommand(), 3000);
                Assert.True(reply.Success);
                Assert.Equal(new[] { 1000.0, 50.0 }, reply.ResultData);

                // The test device leaves StopDevice unanswered, so after 200 ms the call resolves
                // to an unsuccessful response marked CommandResponseTimeout rather than throwing.
                var silent = await service.SendCommandAndAwaitResponseAsync(session.SessionId, new StopDeviceCommand(), 200);
                Assert.False(silent.Success);
                Assert.Equal(DeviceErrorType.CommandResponseTimeout, silent.DeviceErrorType);
            }
        }

        [Fact]
        public async Task ACancelledCommandEndsAsCancelled()
        {
            using (var session = new RobotSession())
            {
                // The id is set up front so that CancelCommand below can name this exact command.
                var command = new StopDeviceCommand { CommandId = Guid.NewGuid() };
                // The task is not awaited yet. With a timeout of 0 the test expects it to stay
                // pending until cancelled, because it asserts CommandCancelled and not
                // CommandResponseTimeout.
                var pending = session.Controller.SendCommandAndAwaitResponseAsync(session.SessionId, command, 0);
                // Waiting until the device has the command makes the cancellation hit a command
                // already in flight.
                Wait.Until(() => session.Device.Received().Length == 1, "the command");

                session.Controller.DeviceManager.CancelCommand(command.CommandId);

                var reply = await pending;
                Assert.False(reply.Success);
                Assert.Equal(DeviceErrorType.CommandCancelled, reply.DeviceErrorType);
            }
        }

        [Fact]
        public void AParameterEditedOnTheControllerReachesTheDevice()
        {
            using (var session = new RobotSession())
            {
                var specification = session.Controller.DeviceManager.GetDevice(session.SessionId).DeviceSpecification;

                // Setting BindingValue on the controller's copy of the specification is the only
                // trigger here. No command is sent explicitly, yet a SetDeviceParameterCommand
                // must reach the device.
                specification.GetParameter("Speed").BindingValue = 7;

                Wait.Until(() => session.Device.Received().OfType<SetDeviceParameterCommand>().Any(), "the parameter");
                var parameter = session.Device.Received().OfType<SetDeviceParameterCommand>().Single().DeviceParameter;
                Assert.Equal("Speed", parameter.Key);
                // The value arrives as serialized text, so the integer 7 is compared as "7".
                Assert.Equal("7", parameter.SerializedValue);
            }
        }

        [Fact]
        public void FirmwareIsPushedCheckedAndInstalled()
        {
            // A unique temporary folder per run keeps concurrent or leftover runs apart. The
            // finally block deletes it.
            var folder = Path.Combine(Path.GetTempPath(), "devices-firmware-" + Guid.NewGuid().ToString("N"));
            var package = Path.Combine(folder, "package.zip");
            Directory.CreateDirectory(folder);
            try
            {
                // The package is a zip holding only Version.info. Its ReleaseDate attribute
                // 03/02/2021 is expected to read back below as 2 March 2021.
                using (var zip = ZipFile.Open(package, ZipArchiveMode.Create))
                using (var writer = new StreamWriter(zip.CreateEntry("Version.info").Open()))
                    writer.Write("<FirmwareVersions><FirmwareVersion Id=\"DSPIC_Payload\" Version=\"4.1\" ReleaseDate=\"03/02/2021\" /></FirmwareVersions>");
                var handler = new FolderFirmwareUpdateHandler(Path.Combine(folder, "Firmware"));

                using (var session = new RobotSession())
                {
                    // The device's firmware hook runs the handler and turns any exception into
                    // false, so a failed install still produces a reply.
                    session.Device.Firmware = _command =>
                    {
                        var update = (UpdateFirmwareCommand) _command;
                        try
                        {
                            return handler.UpdateFirmware(update.FirmwarePayload, update.FirmwareVersions, update.FirmwarePackageSHA1Hash).Success;
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    };
                    DeviceCommandResponseMessage reply = null;
                    session.Controller.MessageBroker.Subscribe(DeviceMessageType.DeviceCommandResponse, (_sessionId, _message) =>
                    {
                        // The test takes a response with an empty CommandId as the firmware's
                        // reply, since it has no command id of its own to match.
                        if (_message.CommandId == Guid.Empty)
                            reply = (DeviceCommandResponseMessage) _message;
                    });

                    session.Controller.DeviceManager.SendFirmwareUpdate(session.SessionId, package);

                    Wait.Until(() => reply != null, "the firmware's reply");
                    Assert.True(reply.Success);
                }

                // The installed firmware.zip must equal the package byte for byte.
                // firmware.zip.sha1 must hold the uppercase hex SHA-1, with BitConverter's dashes
                // removed, followed by " *firmware.zip" in the sha1sum binary-mode form.
                var bytes = File.ReadAllBytes(package);
                var hash = BitConverter.ToString(SHA1.Create().ComputeHash(bytes)).Replace("-", "");
                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(folder, "Firmware", "firmware.zip")));
                Assert.Equal(hash + " *firmware.zip", File.ReadAllText(Path.Combine(folder, "Firmware", "firmware.zip.sha1")));
                var version = FirmwareVersionHelper.ReadFirmwareVersionsFromInfoFile(Path.Combine(folder, "Firmware", "Version.info")).Single();
                Assert.Equal(("DSPIC_Payload", "4.1", new DateTime(2021, 3, 2)), (version.FirmwareId, version.VersionNumber, version.ReleaseDate));

                // A hash that does not match the package makes UpdateFirmware fail at
                // ValidatePackageHash, before anything is extracted.
                Assert.False(handler.UpdateFirmware(bytes, new DeviceFirmwareVersion[0], new byte[20]).Success);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public async Task TheRobotQueuesCommandsInOrderAndSendsDeviceMessages()
        {
            using (var session = new RobotSession())
            {
                var service = session.Controller;
                var batteries = 0;
                // This subscription is scoped to the one session id, so only this robot's battery
                // messages count.
                service.MessageBroker.Subscribe(session.SessionId, DeviceMessageType.BatteryStatus, (_sessionId, _message) => batteries++);

                // With the Gate reset, the test expects the device to hold off handling, so the
                // commands below pile up in the robot's queue.
                session.Device.Gate.Reset();
                service.SendCommand(session.SessionId, new StopDeviceCommand());
                service.SendCommand(session.SessionId, new SetJoystickDriveCommand());
                service.SendCommand(session.SessionId, new InitialiseDeviceCommand());
                service.SendCommand(session.SessionId, new SetJoystickDriveCommand());
                // The robot answers heartbeats as they arrive, so by this reply every command above is queued
                Assert.True((await service.SendCommandAndAwaitResponseAsync(session.SessionId, new RequestHeartbeatCommand(), 3000)).Success);
                session.Device.Gate.Set();

                // Four commands went in but three are expected, in the order StopDevice,
                // InitialiseDevice, SetJoystickPosition. The two SetJoystickDriveCommands arrive
                // as one, carry the SetJoystickPosition type, and land after the initialise
                // command.
                Wait.Until(() => session.Device.Received().Length == 3, "the queued commands");
                Assert.Equal(new[] { DeviceCommandType.StopDevice, DeviceCommandType.InitialiseDevice, DeviceCommandType.SetJoystickPosition },
                             session.Device.Received().Select(_c => _c.CommandType).ToArray());

                // A message raised by the device must travel to the controller and reach the
                // session-scoped subscription above.
                session.Device.Send(new BatteryStatusMessage());
                Wait.Until(() => batteries == 1, "the device's message");
            }
        }

        [Fact]
        public void TheRobotReconnectsAfterTheControllerRestarts()
        {
            using (var session = new RobotSession(0))
            {
                var disconnected = 0;
                session.Robot.DeviceDisconnected += (_sender, _e) => disconnected++;

                session.Controller.Unload();

                // The robot must first notice the controller leaving and shut its device down;
                // only then is a new controller started.
                Wait.Until(() => disconnected == 1, "the robot to see the controller leave");
                Wait.Until(() => session.Device.Received().OfType<ShutdownDeviceCommand>().Any(), "the device's shutdown");
                System.Threading.Thread.Sleep(200);
                session.StartController();
                Wait.Until(() => session.Controller.DeviceManager.ListDevices().Count == 1, "the new session");
                // The reconnected robot must come back under the same session id it had before the
                // restart.
                Assert.Equal(session.SessionId, session.Controller.DeviceManager.ListDevices()[0].SessionId);
            }
        }

        [Fact]
        public void UnloadEndsTheSessionsOfConnectedRobots()
        {
            using (var session = new RobotSession())
            {
                var disconnected = 0;
                session.Robot.DeviceDisconnected += (_sender, _e) => disconnected++;

                // Unload runs on a worker task, so a hang fails the test after 5 seconds instead
                // of blocking it.
                Assert.True(Task.Run(() => session.Controller.Unload()).Wait(5000), "Unload returned");
                session.Controller = null;

                Wait.Until(() => disconnected == 1, "the robot to see the session end");
            }
        }
    }

    /// <summary>
    /// Installs firmware like the robot's handler, into a folder that the test makes.
    /// </summary>
    public class FolderFirmwareUpdateHandler : BaseFirmwareUpdateHandler
    {
        private readonly string m_folder;

        public FolderFirmwareUpdateHandler(string _folder)
        {
            m_folder = _folder;
        }

        /// <summary>
        /// The hash is checked first, and a mismatch returns failure without touching the folder.
        /// Otherwise the package, its versions and its hash are extracted into the folder, where
        /// the firmware test finds firmware.zip, firmware.zip.sha1 and Version.info.
        /// </summary>
        public override FirmwareUpdateResult UpdateFirmware(byte[] _firmwarePackage, System.Collections.Generic.IEnumerable<DeviceFirmwareVersion> _firmwareVersions, byte[] _hashCode)
        {
            if (!ValidatePackageHash(_firmwarePackage, _hashCode))
                return new FirmwareUpdateResult { Success = false };
            ExtractFirmwarePackage(_firmwarePackage, _hashCode, _firmwareVersions, m_folder);
            return new FirmwareUpdateResult { Success = true };
        }
    }
}
