using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using Milabex.Devices;
using Milabex.Devices.Common;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using Milabex.Devices.ScorpionMono.RSA;
using Xunit;

namespace Tests.Robot
{
    /// <summary>
    /// The robot's host program from its start, driven by a controller on 127.0.0.1, with the MCU
    /// stand-in on /dev/ttyO4 and the stand-in commands on PATH (one run each).
    /// </summary>
    [Collection("Robot")]
    public class RobotHostTests
    {
        private static string Led(LEDMode _mode, LEDColour _colour)
        {
            return string.Format("-y -r 3 0x09 0x00 0x{0:X}{1:X}", (int)_mode, (int)_colour);
        }

        /// <summary>
        /// Receive skips and drops any other state change messages that arrive before the one
        /// checked, so later Receive calls cannot see them.
        /// </summary>
        private static void Initialise(RobotRun _run)
        {
            _run.Send(new InitialiseDeviceCommand());
            Assert.Equal(DeviceState.Initialised, _run.Receive<DeviceStateChangedMessage>().DeviceState);
        }

        [Fact]
        public void ConnectsIntroducesAnswersHeartbeatsAndReconnects()
        {
            using (var run = new RobotRun())
            {
                Assert.Equal("Scorpion", run.Introduction.DeviceSpecification.DeviceName);
                Assert.Contains(run.Introduction.DeviceSpecification.FirmwareVersions, _v => _v.FirmwareId == "Scorpion.MonoHost");
                var heartbeat = run.Send(new RequestHeartbeatCommand());
                Assert.True(run.Receive<DeviceCommandResponseMessage>(_m => _m.CommandId == heartbeat.CommandId).Success);

                // After the controller closes its end, the robot must connect again to the same
                // listener, and its new introduction must carry the first session id; Lines waits
                // for two i2cset lines and the second must be Panic/Off.
                run.Disconnect();
                Assert.Equal(run.Introduction.SessionId, run.Accept().SessionId);
                Assert.Equal(Led(LEDMode.Panic, LEDColour.Off), run.Lines("i2cset.log", 2)[1]);
                heartbeat = run.Send(new RequestHeartbeatCommand());
                Assert.True(run.Receive<DeviceCommandResponseMessage>(_m => _m.CommandId == heartbeat.CommandId).Success);
            }
        }

        [Fact]
        public void InitialiseResetsTheMcuStartsTheLinkAndShutdownStopsIt()
        {
            using (var run = new RobotRun())
            {
                Initialise(run);
                // Each check takes the first frame with that command word after Initialise and
                // compares the words that follow the command word.
                Assert.Equal(new short[] { 1, 10, 25, 100, 255 }, run.Frame(0x07).Skip(1).Take(5));
                Assert.Equal(1, run.Frame(0x03)[1]);
                Assert.Equal(3790, run.Frame(0x02)[8]);
                Assert.Equal(new short[] { 0, 0, 0 }, run.Frame(0x05).Skip(1).Take(3));
                var output = run.Output.ToList();
                // GPIO67 must be logged low before high; if either line is missing, IndexOf gives
                // -1 and the condition fails.
                Assert.True(output.IndexOf("GPIO67 low") >= 0 && output.IndexOf("GPIO67 low") < output.IndexOf("GPIO67 high"));
                run.Receive<BatteryStatusMessage>();
                // The first two LED lines of the run: Panic/Off, then Solid/Amber once
                // initialised.
                Assert.Equal(new[] { Led(LEDMode.Panic, LEDColour.Off), Led(LEDMode.Solid, LEDColour.Amber) }, run.Lines("i2cset.log", 2));

                run.Send(new ShutdownDeviceCommand());
                Assert.Equal(Led(LEDMode.Panic, LEDColour.Off), run.Lines("i2cset.log", 3)[2]);
                // Counting frames, waiting 700 ms and counting again checks that after Shutdown
                // the link writes no more frames.
                int frames = run.Mcu.Frames.Count;
                Thread.Sleep(700);
                Assert.Equal(frames, run.Mcu.Frames.Count);
            }
        }

        [Fact]
        public void JoystickDriveAndImmediateMotorSpeedsSendWheelSpeeds()
        {
            using (var run = new RobotRun())
            {
                Initialise(run);
                run.Send(new SetJoystickDriveCommand { MotorSpeeds = new DeviceMotorSpeeds(100, -50) });
                run.Send(new SetMotorSpeedsCommand { Immediate = true, MotorSpeeds = new DeviceMotorSpeeds(20.5, -30) });
                // Speeds go out in hundredths: 100 becomes 10000, -50 becomes -5000 and 20.5
                // becomes 2050. The joystick frame repeats its speeds at words 9 and 10; the
                // second 0x01 frame is the immediate speeds.
                var frames = run.Frames(0, 0x01, 2);
                Assert.Equal(new short[] { 1, 10000, -5000 }, frames[0].Skip(1).Take(3));
                Assert.Equal(new short[] { 10000, -5000 }, frames[0].Skip(9).Take(2));
                Assert.Equal(new short[] { 1, 2050, -3000 }, frames[1].Skip(1).Take(3));
            }
        }

        [Fact]
        public void StopSendsEmergencyStopThenZeroSpeeds()
        {
            using (var run = new RobotRun())
            {
                Initialise(run);
                run.Send(new SetMotorSpeedsCommand { Immediate = true, MotorSpeeds = new DeviceMotorSpeeds(50, 50) });
                // Waits for the first speed frame so that the stop is sent after it.
                run.Frame(0x01);
                run.Send(new StopDeviceCommand());
                var stop = run.Frame(0x08);
                // IndexOf finds the stop frame by reference, so the speed frame checked is the
                // first one at or after it; every word from index 2 on must be zero.
                Assert.All(run.Frame(0x01, run.Mcu.Frames.IndexOf(stop)).Skip(2), _w => Assert.Equal(0, _w));
            }
        }

        [Fact]
        public void RelativeMoveSendsSpeedClosedLoopPositionAndMove2D()
        {
            using (var run = new RobotRun())
            {
                Initialise(run);
                run.Send(new SetMotorSpeedsCommand { Immediate = false, MotorSpeeds = new DeviceMotorSpeeds(75, 0) });
                run.Send(new SetDevicePositionRelativeCommand { DeltaPosition = new DevicePosition(250.7, 0, 0) });
                var move = run.Frame(0x06);
                // Counted from the start of the run, so a settings frame written by Initialise is
                // among the three; the second must carry 75 at word 12, the third 75 at word 12
                // and 1 at word 21.
                var settings = run.Frames(0, 0x02, 3);
                Assert.Equal(75, settings[1][12]);
                Assert.Equal(new short[] { 75, 1 }, new[] { settings[2][12], settings[2][21] });
                Assert.Equal(new short[] { 0, 0, 0 }, run.Frames(0, 0x05, 2)[1].Skip(1).Take(3));
                // Move2D, 250.7 mm in hundredths over two words, forwards.
                Assert.Equal(1, move[1]);
                // The low word is cast to ushort so that a low half of 32768 or more is not
                // sign-extended over the high half; here 25070 fits in the low word and the high
                // word is 0.
                Assert.Equal(25070, (ushort)move[2] | move[3] << 16);
                // Word 10 is 0 for this forward move; the next test expects 1 for a backward one.
                Assert.Equal(0, move[10]);
            }
        }

        [Fact]
        public void PositionResetSetsPositionZero()
        {
            using (var run = new RobotRun())
            {
                Initialise(run);
                run.Send(new SetDevicePositionRelativeCommand { DeltaPosition = new DevicePosition(-40, 0, 0) });
                Assert.Equal(1, run.Frame(0x06)[10]);
                // Frames already recorded are skipped, so the 0x05 frame checked is the one
                // written after the reset command, not the one from Initialise.
                int from = run.Mcu.Frames.Count;
                run.Send(new ResetEncodersCommand());
                Assert.Equal(new short[] { 0, 0, 0 }, run.Frame(0x05, from).Skip(1).Take(3));
            }
        }

        [Fact]
        public void CalibrationIsReportedAppliedAndSaved()
        {
            using (var run = new RobotRun())
            {
                Initialise(run);
                var get = run.Send(new GetDeviceCalibrationCommand());
                Assert.Equal(new[] { 1440, 69.5 }, run.Receive<DeviceCommandResponseMessage>(_m => _m.CommandId == get.CommandId).ResultData);

                run.Send(new SetDeviceCalibrationCommand { CalibrationSettings = new DeviceCalibrationSettings(2000, 80) });
                // The second 0x02 frame from the start is the one written after the new
                // calibration; its word 8 is 2729 where it was 3790 after Initialise.
                Assert.Equal(2729, run.Frames(0, 0x02, 2)[1][8]);
                get = run.Send(new GetDeviceCalibrationCommand());
                // Only the first value follows the new settings; the second stays 69.5 although 80
                // was sent.
                Assert.Equal(new[] { 2000, 69.5 }, run.Receive<DeviceCommandResponseMessage>(_m => _m.CommandId == get.CommandId).ResultData);
                // The host runs with run.Folder as its working folder, so the saved settings are
                // read from there rather than from the host folder.
                using (var file = File.OpenRead(Path.Combine(run.Folder, "robotsettings.ini")))
                {
                    Assert.Equal(2000, RobotSettings.FromStream(file).DriveWheelEncoderCount);
                }
            }
        }

        [Fact]
        public void ProbeLiftAndLedsRunI2cset()
        {
            using (var run = new RobotRun())
            {
                // No Initialise here: probe and LED commands must reach i2cset on their own.
                run.Send(new SetDeviceProbePositionCommand { Position = ProbePosition.Down, Time = 2.5f, Distance = 300 });
                run.Send(new SetDeviceProbePositionCommand { Position = ProbePosition.Up });
                run.Send(new SetLedStateCommand { Mode = LEDMode.BlinkFast, Colour = LEDColour.Red });
                // Skip(1) leaves out the first logged line, so the four probe lines and the LED
                // line are compared in the order sent.
                Assert.Equal(new[] { "-y 3 8 3 0x19 i", "-y 3 8 4 0x2c 0x01 i", "-y 3 8 1 0x18 i", "-y 3 8 1 0x08 i", Led(LEDMode.BlinkFast, LEDColour.Red) },
                    run.Lines("i2cset.log", 6).Skip(1));
            }
        }

        [Fact]
        public void FirmwareUpdateExtractsThePackageThenAsksForAReboot()
        {
            using (var run = new RobotRun())
            {
                var package = new byte[] { 0x50, 0x4B, 5, 6, 1, 2, 3 };
                // The SHA-1 hash of the exact payload is sent along with it.
                var hash = SHA1.Create().ComputeHash(package);
                run.Send(new UpdateFirmwareCommand
                {
                    FirmwarePayload = package,
                    FirmwarePackageSHA1Hash = hash,
                    FirmwareVersions = new List<DeviceFirmwareVersion> { new DeviceFirmwareVersion { FirmwareId = "Scorpion.MonoHost", VersionNumber = "2.1", ReleaseDate = new DateTime(2024, 5, 6) } }
                });
                Assert.Equal("reboot ", run.Lines("reboot.log", 1)[0]);
                string firmware = Path.Combine(run.HostFolder, "Firmware");
                Assert.Equal(package, File.ReadAllBytes(Path.Combine(firmware, "firmware.zip")));
                Assert.Contains("Id=\"Scorpion.MonoHost\" Version=\"2.1\"", File.ReadAllText(Path.Combine(firmware, "Version.info")));
                // The .sha1 file holds the hash as uppercase hex without separators, then "
                // *firmware.zip"; BitConverter.ToString yields dash-separated pairs, hence the
                // Replace.
                Assert.Equal(BitConverter.ToString(hash).Replace("-", "") + " *firmware.zip", File.ReadAllText(Path.Combine(firmware, "firmware.zip.sha1")));
                Assert.Equal(new[] { Led(LEDMode.Strobe, LEDColour.Green), Led(LEDMode.Solid, LEDColour.Green) }, run.Lines("i2cset.log", 3).Skip(1));
            }
        }

        [Fact]
        public void BatteryIsReportedAboutEverySixSecondsAndADetachIsPassedOn()
        {
            using (var run = new RobotRun("42"))
            {
                Initialise(run);
                var battery = run.Receive<BatteryStatusMessage>();
                var first = DateTime.UtcNow;
                Assert.Equal(new[] { 42, 126.0 }, new[] { battery.BatteryLevel, battery.TimeToEmpty });
                Assert.True(battery.Connected);

                run.Frame(0x07);
                // A message of two packets is dropped, and the link reads on.
                run.Mcu.SendMessage(0x02, 2);
                run.Mcu.SendDetach();
                run.Receive<DeviceDetachedMessage>();

                run.Receive<BatteryStatusMessage>();
                // The second battery report must come 4.5 to 7.5 seconds after the first, despite
                // the dropped message and the detach in between.
                Assert.InRange((DateTime.UtcNow - first).TotalSeconds, 4.5, 7.5);
            }
        }

        [Fact]
        public void ABatteryReadingAsDisconnectedIsReportedSo()
        {
            // A charge of "999" must be reported as level 0 and not connected.
            using (var run = new RobotRun("999"))
            {
                Initialise(run);
                var battery = run.Receive<BatteryStatusMessage>();
                Assert.Equal((0.0, false), (battery.BatteryLevel, battery.Connected));
            }
        }

        [Fact]
        public void TheMcuLinkEndsItsThreadsOnDispose()
        {
            using (var mcu = new ScorpionMcu.McuStandIn("/dev/ttyO4", TimeSpan.FromSeconds(60)))
            {
                var link = new ScorpionMCU("/dev/ttyO4");
                link.StartThreads();
                Thread.Sleep(500);
                link.Dispose();
                // Probe.Get reads the link's private thread fields by name; each thread must end
                // within 3 seconds of Dispose.
                foreach (var name in new[] { "m_readThread", "m_writeThread" })
                    Assert.True(Tests.RmsProbe.Probe.Get<Thread>(link, name).Join(3000), name + " still runs");
            }
        }
    }
}
