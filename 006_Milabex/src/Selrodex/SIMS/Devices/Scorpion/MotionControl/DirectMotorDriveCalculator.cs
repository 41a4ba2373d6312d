/*
 * Tank-style drive: the left stick's Y axis sets the left wheel and a caller-chosen channel sets
 * the right wheel. Each is normalised to ±1, clamped and multiplied by 150.
 */
using Selrodex.SIMS.Devices.Joystick;
using Milabex.Devices.Common;
using System;

namespace Selrodex.SIMS.Devices.Scorpion.MotionControl
{
	public static class DirectMotorDriveCalculator
	{
		private const int JOYSTICK_CENTRE_DIRECTX = 32767;
		private const double MAX_POWER_OUTPUT = 1.0;

		public static DeviceMotorSpeeds CalculateSpeedsForJoystickPosition(JoystickState _joystickState, JoystickChannels _rightStickYAxis, bool _lockRotation = false)
		{
			DeviceMotorSpeeds speeds = new DeviceMotorSpeeds();

			var JoyXY = ConvertToJoystickPosition(_joystickState, _rightStickYAxis);

			speeds.LeftMotor = JoyXY.LeftY * 150;
			speeds.RightMotor = JoyXY.RightY * 150;
			
			return speeds;
		}

		public struct JoystickPosition
		{
			public double LeftY;
			public double RightY;
		} ;

		public static JoystickPosition ConvertToJoystickPosition(JoystickState _joystickState, JoystickChannels _rightStickYAxis)
		{
			double ConversionFactor = 3.051850947599719E-05; // 1/32767

			// The right wheel reads whichever channel the caller selects rather than a fixed axis.
			double rightJoystickAxisState = JoystickUtils.GetJoystickChannel(_joystickState, _rightStickYAxis);

			JoystickPosition joystickPositions = new JoystickPosition();
			// Both axes are negated so pushing up is forward. Raw 0 gives +1.0, and raw 65535
			// gives about −1.00003, which the clamp below trims to −1.
			joystickPositions.LeftY = ((_joystickState.Y - JOYSTICK_CENTRE_DIRECTX) * ConversionFactor) * -1.0;
			joystickPositions.RightY = ((rightJoystickAxisState - JOYSTICK_CENTRE_DIRECTX) * ConversionFactor) * -1.0;

			// Confine to range -MAX_POWER_OUTPUT to MAX_POWER_OUTPUT
			joystickPositions.LeftY = Math.Max(-MAX_POWER_OUTPUT, Math.Min(joystickPositions.LeftY, MAX_POWER_OUTPUT));
			joystickPositions.RightY = Math.Max(-MAX_POWER_OUTPUT, Math.Min(joystickPositions.RightY, MAX_POWER_OUTPUT));

			return joystickPositions;
		}
	}
}
