/*
 * Tests pieces of the robot code inside the test process, with no host or device: decoding a
 * sensor packet, a JSON round trip of the settings, reading a battery state with bad counts, and
 * saving and loading the calibration file.
 */
using System;
using System.IO;
using Milabex.Devices.Scorpion.Battery;
using Milabex.Devices.ScorpionMono;
using Milabex.Devices.ScorpionMono.RSA;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Robot
{
    /// <summary>
    /// The robot's parts that need no device: sensor frames, settings, battery state, calibration file.
    /// </summary>
    public class RobotPartsTests
    {
        [Fact]
        public void SensorFramesDecodeAtTheRSAConstantsIndices()
        {
            // 64 words fill 128 bytes in the machine's byte order; each value sits at its
            // RSAConstants index, so every packet property must read it back unchanged.
            var words = new short[64];
            words[RSAConstants.SEN_SPEEDL] = 1500;
            words[RSAConstants.MODEL_X_LOW] = -2;
            words[RSAConstants.MODEL_X_HIGH] = 1;
            words[RSAConstants.MODEL_THETA] = -9000;
            words[RSAConstants.ADC_1] = 7;
            words[RSAConstants.PWM_R] = -255;
            var data = new byte[128];
            Buffer.BlockCopy(words, 0, data, 0, data.Length);

            var packet = new RobotSensorsPacket(data);
            Assert.Equal(new short[] { 1500, -2, 1, -9000, 7, -255 }, new[] { packet.SEN_SPEEDL, packet.MODEL_X_LOW, packet.MODEL_X_HIGH, packet.MODEL_THETA, packet.ADC_1, packet.PWM_R });
            // 127 bytes must be rejected; Assert.Throws requires exactly Exception, not a subclass
            // of it.
            Assert.Throws<Exception>(() => new RobotSensorsPacket(new byte[127]));
        }

        [Fact]
        public void SettingsRoundTripThroughJson()
        {
            var settings = RobotSettings.FromDefault();
            settings.DefaultServer = "127.0.0.1";
            var stream = new MemoryStream();
            settings.Serialize(stream);
            // A new stream over the written bytes starts at position 0, whereas the written stream
            // is left at its end.
            var read = RobotSettings.FromStream(new MemoryStream(stream.ToArray()));
            Assert.Equal(settings, read);
            Assert.Equal(1440, read.DriveWheelEncoderCount);
        }

        [Fact]
        public void BatteryCountsOutOfRangeOrUnreadableReadAsMaximum()
        {
            var state = JsonConvert.DeserializeObject<SBSBatteryState>(
                "{\"RelativeStateOfCharge\": 87, \"RunTimeToEmpty\": 70000, \"CycleCount\": -1, \"MaxError\": \"bad\", \"Voltage\": 14.8}");
            // 70000 and -1 lie outside ushort and "bad" is not a number; each reads as 65535,
            // ushort's maximum, while 87 passes through.
            Assert.Equal(new ushort[] { 87, 65535, 65535, 65535 }, new[] { state.RelativeStateOfCharge, state.RunTimeToEmpty, state.CycleCount, state.MaxError });
            Assert.Equal(14.8, state.Voltage);
        }

        [Fact]
        public void CalibrationFileSavesAndLoads()
        {
            string path = Path.GetTempFileName();
            try
            {
                new ScorpionCalibrationSettings { CalibrationFactor = 1.25, PulsesPerRev = 1440 }.Save(path);
                var loaded = new ScorpionCalibrationSettings();
                Assert.True(loaded.Load(path));
                Assert.Equal(new[] { 1.25, 1440 }, new[] { loaded.CalibrationFactor, loaded.PulsesPerRev });

                File.Delete(path);
                // Loading a missing file returns false and leaves both values 0, not the 1.25 and
                // 1440 loaded just before.
                Assert.False(loaded.Load(path));
                Assert.Equal(new[] { 0.0, 0 }, new[] { loaded.CalibrationFactor, loaded.PulsesPerRev });
            }
            finally
            {
                // File.Delete does not throw for a path that no longer exists, so this also runs
                // without error after the delete above.
                File.Delete(path);
            }
        }
    }
}
