/*
 * Turns a joystick position into left and right wheel speeds by rotating the stick vector 45
 * degrees, so each wheel follows one diagonal. Each speed is then rescaled, clamped to ±1 and
 * multiplied by 150.
 */
using Selrodex.SIMS.Devices.Joystick;
using Milabex.Devices.Common;
using System;

namespace Selrodex.SIMS.Devices.Scorpion.MotionControl
{
	public static class DiamondCoordinatesCalculator
	{
		private const int JOYSTICK_CENTRE_DIRECTX = 32767;
		private const double MAX_POWER_OUTPUT = 1.0;


		public static DeviceMotorSpeeds CalculateSpeedsForJoystickPosition(JoystickState _joystickState, bool _lockRotation = false)
		{
			DeviceMotorSpeeds drivespeeds = new DeviceMotorSpeeds();
			var JoyXY = ConvertToJoystickPosition(_joystickState);
			double power = (Math.Sqrt(Math.Pow(JoyXY.x, 2) + Math.Pow(JoyXY.y, 2))); 
			double theta_in = Math.Atan2(JoyXY.y, JoyXY.x);
			// Rotate coordinate by pi/4
			theta_in = theta_in + (Math.PI / 4);
			// This appears backwards but it's not
			double motor_r = power * Math.Cos(theta_in) * -1;
			// Full forward (x 0, y 1) gives 135°, so right = −cos = 0.707 and left = sin = 0.707;
			// ×√2 makes both 1, giving 150 each. Full right (x 1, y 0) gives right −150 and left
			// 150.
			double motor_l = power * Math.Sin(theta_in);

			// Rescale to diamond coordinates from circular
			motor_r = motor_r * Math.Sqrt(2);
			motor_l = motor_l * Math.Sqrt(2);

			// Confine to range -MAX_POWER_OUTPUT to MAX_POWER_OUTPUT
			motor_r = Math.Max(-MAX_POWER_OUTPUT, Math.Min(motor_r, MAX_POWER_OUTPUT));
			motor_l = Math.Max(-MAX_POWER_OUTPUT, Math.Min(motor_l, MAX_POWER_OUTPUT));

			motor_r = motor_r * 150;
			motor_l = motor_l * 150;

			drivespeeds.LeftMotor = motor_l;
			drivespeeds.RightMotor = motor_r;

			return drivespeeds;
		}

		public struct JoystickPosition
		{
			public double x;
			public double y;
		} ;

		/// <summary>
		/// Raw 32767 maps to 0, and Y is negated so pushing up is positive.
		/// </summary>
		public static JoystickPosition ConvertToJoystickPosition(JoystickState _joystickState)
		{
			double ConversionFactor = 3.051850947599719E-05; // 1/32767

			return new JoystickPosition
			{
				x = (_joystickState.X - JOYSTICK_CENTRE_DIRECTX) * ConversionFactor,
				y = ((_joystickState.Y - JOYSTICK_CENTRE_DIRECTX) * ConversionFactor) * -1.0
			};
		}

	}
}
