/*
 * Arcade-style drive: the left stick's Y axis sets forward power and a selectable right-stick X
 * channel sets rotation. Rotation is added to the left wheel and subtracted from the right, and
 * each wheel is then clamped to ±150.
 */
using Selrodex.SIMS.Devices.Joystick;
using Milabex.Devices.Common;

namespace Selrodex.SIMS.Devices.Scorpion.MotionControl
{
	public static class PowerAndRotationCalculator
	{
		private const int JOYSTICK_CENTRE_DIRECTX = 32767;
		private const double MAX_POWER_OUTPUT = 1.0;

		public static DeviceMotorSpeeds CalculateSpeedsForJoystickPosition(JoystickState _joystickState, JoystickChannels _rightStickXAxis, JoystickChannels _rightStickYAxis, bool _lockRotation = false)
		{
			DeviceMotorSpeeds speeds = new DeviceMotorSpeeds();
			DeviceMotorSpeeds powerSpeeds = new DeviceMotorSpeeds();
			DeviceMotorSpeeds rotationSpeed = new DeviceMotorSpeeds();

			var JoyXY = ConvertToJoystickPosition(_joystickState, _rightStickXAxis, _rightStickYAxis);

			// This is also the clamp limit. Power and rotation can each reach ±150 alone, so their
			// sum can reach ±300 before clamping.
			double maxPowerOutput = 150; // General speed of the drive output from which turning is scaled

			double powerOutput = JoyXY.LeftY * maxPowerOutput;
			double rotationOutput = JoyXY.RightX * maxPowerOutput;

			powerSpeeds.LeftMotor = powerOutput;
			powerSpeeds.RightMotor = powerOutput;

			rotationSpeed.LeftMotor = rotationOutput;
			rotationSpeed.RightMotor = -rotationOutput;

			speeds.LeftMotor = powerSpeeds.LeftMotor + rotationSpeed.LeftMotor;

			// Clamping each wheel separately shrinks the turn at high power: LeftY 1 with RightX
			// 0.5 gives left 225 → 150 and right 75, a difference of 75 instead of 150.
			if (speeds.LeftMotor > maxPowerOutput)
			{
				speeds.LeftMotor = maxPowerOutput;
			}

			if (speeds.LeftMotor < -maxPowerOutput)
			{
				speeds.LeftMotor = -maxPowerOutput;
			}

			speeds.RightMotor = powerSpeeds.RightMotor + rotationSpeed.RightMotor;

			if (speeds.RightMotor > maxPowerOutput)
			{
				speeds.RightMotor = maxPowerOutput;
			}

			if (speeds.RightMotor < -maxPowerOutput)
			{
				speeds.RightMotor = -maxPowerOutput;
			}

			return speeds;
		}

		public struct JoystickPosition
		{
			public double LeftX;
			public double LeftY;
			public double RightX;
			public double RightY;
		} ;

		public static JoystickPosition ConvertToJoystickPosition(JoystickState _joystickState, JoystickChannels _rightStickXAxis, JoystickChannels _rightStickYAxis)
		{
			// Same scaling for all four axes: raw 32767 gives 0, and the Y axes are negated so up
			// is positive.
			double ConversionFactor = 3.051850947599719E-05; // 1/32767, 
			
			double rightJoystickXAxisState = GetJoystickChannel(_joystickState, _rightStickXAxis);
			double rightJoystickYAxisState = GetJoystickChannel(_joystickState, _rightStickYAxis);

			return new JoystickPosition
			{
				LeftX = (_joystickState.X - JOYSTICK_CENTRE_DIRECTX) * ConversionFactor,
				LeftY = ((_joystickState.Y - JOYSTICK_CENTRE_DIRECTX) * ConversionFactor) * -1.0,
				RightX = (rightJoystickXAxisState - JOYSTICK_CENTRE_DIRECTX) * ConversionFactor,
				RightY = ((rightJoystickYAxisState - JOYSTICK_CENTRE_DIRECTX) * ConversionFactor) * -1.0
			};
		}

		/// <summary>
		/// Maps a channel choice to the matching JoystickState field.
		/// </summary>
		private static int GetJoystickChannel(JoystickState _joystickState, JoystickChannels _stickAxis)
		{
			switch(_stickAxis)
			{
				case JoystickChannels.X:
					return _joystickState.X;
				case JoystickChannels.Y:
					return _joystickState.Y;
				case JoystickChannels.Z:
					return _joystickState.Z;
				case JoystickChannels.RotationX:
					return _joystickState.RotationX;
				case JoystickChannels.RotationY:
					return _joystickState.RotationY;
				case JoystickChannels.RotationZ:
					return _joystickState.RotationZ;
				// An unmatched channel returns 0, which ConvertToJoystickPosition turns into −1.0
				// on an X axis rather than centre. Used as RightX, that would command full
				// rotation.
				default:
					return 0;
			}
		}
	}
}
