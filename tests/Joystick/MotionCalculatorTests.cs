/*
 * Checks how joystick axis values become left and right motor speeds. Stick builds a state with
 * every axis at 32767 unless given, which the tests treat as centred, with Y at 0 meaning full
 * forward. Speeds rounds both motors to one decimal so the expected values can be written exactly.
 * The tests cover channel lookup, full deflection and corners for the four calculators, the
 * MotorSpeedCalculator's dead zone, squared response and turning, and the default state.
 */
using System.Linq;
using Milabex.Devices.Common;
using Selrodex.SIMS.Devices.Joystick;
using Selrodex.SIMS.Devices.Scorpion.MotionControl;
using Xunit;

namespace Tests.Joystick
{
    /// <summary>
    /// Joystick state to motor speeds: the channel selection and the four calculators (006).
    /// </summary>
    public class MotionCalculatorTests
    {
        private static JoystickState Stick(int _x, int _y, int _rightX = 32767, int _rightY = 32767)
        {
            return new JoystickState { X = _x, Y = _y, Z = 32767, RotationX = _rightX, RotationY = _rightY, RotationZ = 32767 };
        }

        private static double[] Speeds(DeviceMotorSpeeds _speeds)
        {
            return new[] { System.Math.Round(_speeds.LeftMotor, 1), System.Math.Round(_speeds.RightMotor, 1) };
        }

        [Fact]
        public void ChannelSelectionPicksTheNamedAxis()
        {
            var state = new JoystickState { X = 1, Y = 2, Z = 3, RotationX = 4, RotationY = 5, RotationZ = 6 };
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, new[] { JoystickChannels.X, JoystickChannels.Y, JoystickChannels.Z, JoystickChannels.RotationX, JoystickChannels.RotationY, JoystickChannels.RotationZ }
                .Select(_c => JoystickUtils.GetJoystickChannel(state, _c)));
            // A JoystickChannels value outside the named axes reads as 0 rather than throwing.
            Assert.Equal(0, JoystickUtils.GetJoystickChannel(state, (JoystickChannels)99));
        }

        [Fact]
        public void CalculatorsTurnTheSticksIntoSpeedsWithin150()
        {
            var forward = Stick(32767, 0);
            // Y at 0 is full forward, and three of the calculators give 150 on both sides.
            // DirectMotorDrive's right motor follows the named channel, here RotationY left
            // centred, so it gives 0.
            Assert.Equal(new[] { 150.0, 150 }, Speeds(MotorSpeedCalculator.CalculateSpeedsForJoystickPosition(forward)));
            Assert.Equal(new[] { 150.0, 150 }, Speeds(DiamondCoordinatesCalculator.CalculateSpeedsForJoystickPosition(forward)));
            Assert.Equal(new[] { 150.0, 150 }, Speeds(PowerAndRotationCalculator.CalculateSpeedsForJoystickPosition(forward, JoystickChannels.RotationX, JoystickChannels.RotationY)));
            Assert.Equal(new[] { 150.0, 0 }, Speeds(DirectMotorDriveCalculator.CalculateSpeedsForJoystickPosition(forward, JoystickChannels.RotationY)));

            // Every stick fully in a corner: each side stays within 150.
            var corner = Stick(65535, 0, 65535, 65535);
            // With X and Y both full, MotorSpeedCalculator veers, and the inner right motor gets
            // 120, which is 0.8 of the outer motor's 150.
            Assert.Equal(new[] { 150.0, 120 }, Speeds(MotorSpeedCalculator.CalculateSpeedsForJoystickPosition(corner)));
            Assert.Equal(new[] { 150.0, 0 }, Speeds(DiamondCoordinatesCalculator.CalculateSpeedsForJoystickPosition(corner)));
            Assert.Equal(new[] { 150.0, 0 }, Speeds(PowerAndRotationCalculator.CalculateSpeedsForJoystickPosition(corner, JoystickChannels.RotationX, JoystickChannels.RotationY)));
            Assert.Equal(new[] { 150.0, -150 }, Speeds(DirectMotorDriveCalculator.CalculateSpeedsForJoystickPosition(corner, JoystickChannels.RotationY)));
        }

        [Fact]
        public void MotorSpeedsHaveADeadZoneASquaredResponseSpinTurnsAndVeering()
        {
            // X is 2000 off centre (34767 − 32767) with Y centred, which falls inside the dead
            // zone, so both motors stop.
            Assert.Equal(new[] { 0.0, 0 }, Speeds(MotorSpeedCalculator.CalculateSpeedsForJoystickPosition(Stick(34767, 32767))));
            // Y at 16383 is about half way from centre to full forward, so the squared response
            // gives 0.5² × 150 = 37.5 on each side.
            Assert.Equal(new[] { 37.5, 37.5 }, Speeds(MotorSpeedCalculator.CalculateSpeedsForJoystickPosition(Stick(32767, 16383))));
            Assert.Equal(new[] { -37.5, -37.5 }, Speeds(MotorSpeedCalculator.CalculateSpeedsForJoystickPosition(Stick(32767, 49151))));
            // Full X with Y centred spins the robot in place, with the motors at full speed in
            // opposite directions.
            Assert.Equal(new[] { 150.0, -150 }, Speeds(MotorSpeedCalculator.CalculateSpeedsForJoystickPosition(Stick(65535, 32767))));
            Assert.Equal(new[] { -150.0, 150 }, Speeds(MotorSpeedCalculator.CalculateSpeedsForJoystickPosition(Stick(0, 32767))));
            // 60 degrees: the inner (right) motor at 0.7 + 35/60 x 0.3 of the power.
            Assert.Equal(new[] { 150.0, 131.3 }, Speeds(MotorSpeedCalculator.CalculateSpeedsForJoystickPosition(Stick(49151, 4368))));
            // Mirroring X to 16383 turns the other way, so the left motor becomes the inner one at
            // 131.3.
            Assert.Equal(new[] { 131.3, 150 }, Speeds(MotorSpeedCalculator.CalculateSpeedsForJoystickPosition(Stick(16383, 4368))));
        }

        [Fact]
        public void TheDefaultStateAsksForNoMotion()
        {
            // JoystickState.Default must ask for no motion from both calculators, whichever
            // channels they are given.
            Assert.Equal(new[] { 0.0, 0 }, Speeds(PowerAndRotationCalculator.CalculateSpeedsForJoystickPosition(JoystickState.Default, JoystickChannels.RotationX, JoystickChannels.RotationY)));
            Assert.Equal(new[] { 0.0, 0 }, Speeds(DirectMotorDriveCalculator.CalculateSpeedsForJoystickPosition(JoystickState.Default, JoystickChannels.Z)));
        }
    }
}
