using Selrodex.SIMS.Devices.Joystick;
using Milabex.Devices.Common;
using System;

namespace Selrodex.SIMS.Devices.Scorpion.MotionControl
{
	/// <summary>
	/// Class that handles motor speed calculations at every joystick angle
	/// </summary>
	public static class MotorSpeedCalculator
	{
		/// <summary>
		/// The dead zone and the outputs are in units of 0 to 150. The conversion factor 0.00457 is
		/// about 150/32767, so a full deflection is roughly 150 before the radius is taken.
		/// </summary>
		private const double DEADZONE_RADIUS = 15.0f;

		private const double MAX_POWER_OUTPUT = 150.0f;
		private const int JOYSTICK_CENTRE_DIRECTX = 32767;
		private const double MINIMUM_VEERING_MOTOR_RATIO = 0.7; // Maximum veering ratio of the motors
		private const double TURNING_ANGLE = 25;
		private const double VEERING_ARC_LENGTH_ANGLE = 60;
		private const double VERTICAL_DRIVE_DELTA_ANGLE = 5;


		/// <summary>
		/// Calculate motor speeds for a given joystick position
		/// </summary>
		/// <param name="_joystickState"></param>
		/// <returns></returns>
		public static DeviceMotorSpeeds CalculateSpeedsForJoystickPosition(JoystickState _joystickState, bool _lockRotation = false)
		{
			DeviceMotorSpeeds deviceMotorSpeeds = new DeviceMotorSpeeds();

			JoystickPosition JoyXY = ConvertToJoystickPosition(_joystickState);
			double Power = (Math.Sqrt(Math.Pow(JoyXY.x, 2) + Math.Pow(JoyXY.y, 2)));
			// Dead-zone
			if (Power <= DEADZONE_RADIUS)
			{
				deviceMotorSpeeds.LeftMotor = 0.0;
				deviceMotorSpeeds.RightMotor = 0.0;
				return deviceMotorSpeeds;
			}

			// Squared response curve for finer low-speed control. A radius of 75 gives (75/150)^2
			// * 150 = 37.5. Diagonals past 150 are capped first.
			Power = Math.Pow(Math.Min(Power, MAX_POWER_OUTPUT) / MAX_POWER_OUTPUT, 2) * MAX_POWER_OUTPUT;
			// The angle is in degrees in the range -180..180. 90 is forward, -90 is backward, 0 is
			// full right stick and ±180 is full left stick.
			double INPUT_ANGLE = CalculateJoystickAngle(JoyXY.y, JoyXY.x);

			//Forwards drive or the veering motors
			if ((INPUT_ANGLE <= 90 + VERTICAL_DRIVE_DELTA_ANGLE) &&
				(INPUT_ANGLE >= 90 - VERTICAL_DRIVE_DELTA_ANGLE))
			{
				deviceMotorSpeeds.LeftMotor = deviceMotorSpeeds.RightMotor = Power;
				return deviceMotorSpeeds;
			}
			//Backwards drive or the veering motors
			if ((INPUT_ANGLE >= -90 - VERTICAL_DRIVE_DELTA_ANGLE) &&
				(INPUT_ANGLE <= -90 + VERTICAL_DRIVE_DELTA_ANGLE))
			{

				deviceMotorSpeeds.LeftMotor = deviceMotorSpeeds.RightMotor = -Power;
				return deviceMotorSpeeds;
			}
			//Left turn
			if (!_lockRotation && Math.Abs(INPUT_ANGLE) <= TURNING_ANGLE) //If negative x
			{
				deviceMotorSpeeds.LeftMotor = Power;
				deviceMotorSpeeds.RightMotor = -Power;
				return deviceMotorSpeeds;
			}
			//Right turn
			if (!_lockRotation && Math.Abs(INPUT_ANGLE) >= 180 - TURNING_ANGLE)
			{
				deviceMotorSpeeds.LeftMotor = -Power;
				deviceMotorSpeeds.RightMotor = Power;
				return deviceMotorSpeeds;
			}

			//Veering motors
			//Veering right, Maximum veering is a 25 degree from turning. 
			//From 0 to 90. 
			if ((INPUT_ANGLE > 0 && INPUT_ANGLE < 90))
			{
				//Scale angle between 0 degree and the max of 90 degree
				double scaledAngle = Math.Abs(INPUT_ANGLE) - TURNING_ANGLE;

				deviceMotorSpeeds.RightMotor = Power * GetVeeringSpeedRation(scaledAngle);
				deviceMotorSpeeds.LeftMotor = Power;
				return deviceMotorSpeeds;
			}

			// Veering left, Maximum veering is a 20 degree from turning
			// From 90 to 180. 
			if ((INPUT_ANGLE > 90 && INPUT_ANGLE < 180))
			{
				//Angle goes from 180 to 90 so has to be scaled.
				double scaledAngle = 180 - Math.Abs(INPUT_ANGLE) - TURNING_ANGLE;

				deviceMotorSpeeds.LeftMotor = Power * GetVeeringSpeedRation(scaledAngle);
				deviceMotorSpeeds.RightMotor = Power;
				return deviceMotorSpeeds;
			}

			// veering right going backwards, Maximum veering is a 20 degree from turning
			// From 0 to -90. 
			if ((INPUT_ANGLE < 0 && INPUT_ANGLE > -90))
			{
				//Scale angle between 0 degree and the max of 90 degree
				double scaledAngle = Math.Abs(INPUT_ANGLE) - TURNING_ANGLE;

				deviceMotorSpeeds.LeftMotor = -Power * GetVeeringSpeedRation(scaledAngle);
				deviceMotorSpeeds.RightMotor = -Power;
				return deviceMotorSpeeds;
			}

			// veering left going backwards, Maximum veering is a 20 degree from turning
			// From -90 to -180. 
			if (INPUT_ANGLE < -90 && INPUT_ANGLE > -180)
			{
				//Angle goes from 180 to 90 so has to be scaled.
				double scaledAngle = 180 - Math.Abs(INPUT_ANGLE) - TURNING_ANGLE;

				deviceMotorSpeeds.RightMotor = -Power * GetVeeringSpeedRation(scaledAngle);
				deviceMotorSpeeds.LeftMotor = -Power;
				return deviceMotorSpeeds;
			}
			//Stop everything for any angle not handled above
			deviceMotorSpeeds.LeftMotor = 0;
			deviceMotorSpeeds.RightMotor = 0;
			return deviceMotorSpeeds;
		}

		public struct JoystickPosition
		{
			public int x;
			public int y;
		} ;

		public static JoystickPosition ConvertToJoystickPosition(JoystickState _joystickState)
		{
			return new JoystickPosition
			{
				x = Convert.ToInt32((_joystickState.X - JOYSTICK_CENTRE_DIRECTX) * 0.004577776421399579),
				y = Convert.ToInt32((_joystickState.Y - JOYSTICK_CENTRE_DIRECTX) * -0.004577776421399579)
			};
		}

		/// <summary>
		/// Arguments are given as (y, x), which is the Atan2 order.
		/// </summary>
		private static double CalculateJoystickAngle(int _y, int _x)
		{
			return Math.Atan2(_y, _x) * (180.0 / Math.PI);
		}

		static private double GetVeeringSpeedRation(double _angle)
		{
			// This is linear from 0.7 at a scaled angle of 0 up to 1.0 at a scaled angle of 60.
			return MINIMUM_VEERING_MOTOR_RATIO + ((_angle / VEERING_ARC_LENGTH_ANGLE) * (1 - MINIMUM_VEERING_MOTOR_RATIO));
		}
	}
}
