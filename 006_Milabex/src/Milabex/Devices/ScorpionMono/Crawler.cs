using RJCP.IO.Ports;
using Milabex.Devices.Common;
using Milabex.Devices.ScorpionMono.RSA;
using System;
using System.IO;

namespace Milabex.Devices.ScorpionMono
{
	public class Crawler
	{
		private const string SERIAL_PORT_ID = "/dev/ttyO4";
		private const string SETTINGS_FILENAME = "robotsettings.ini";

		#region Data Members
		private ScorpionMCU m_scorpionMCU;
		private RobotSettings m_robotSettings;
		#endregion

		#region Events
		public event EventHandler DeviceDetached;
		#endregion

		/// <summary>
		/// Constuctor
		/// </summary>
		public Crawler()
		{
			// The settings start from defaults. LoadSettings must be called to read them from the
			// file.
			m_scorpionMCU = new ScorpionMCU(SERIAL_PORT_ID);
			m_robotSettings = RobotSettings.FromDefault();
			m_scorpionMCU.DeviceDetached += ScorpionMCU_DeviceDetached;
		}

		/// <summary>
		/// Scorpion MCU serial port disconnection event
		/// </summary>
		/// <param name="_sender"></param>
		/// <param name="_e"></param>
		private void ScorpionMCU_DeviceDetached(object _sender, EventArgs _e)
		{
			DeviceDetached?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Start the read/write threads
		/// </summary>
		public void Start()
		{
			m_scorpionMCU.StartThreads();
		}

		/// <summary>
		/// Status event handler
		/// </summary>
		/// <param name="_sender"></param>
		/// <param name="_e"></param>
		private void ScorpionMCU_ScorpionStatusUpdate(object _sender, ScorpionStatusEventArgs _e)
		{

		}

		/// <summary>
		/// Load the robot settings from robotsettings.ini
		/// </summary>
		public void LoadSettings()
		{
			// If the file is missing, the current settings are kept unchanged.
			if (File.Exists(SETTINGS_FILENAME))
			{
				using (var SettingsFileRead = File.OpenRead(SETTINGS_FILENAME))
				{
					m_robotSettings = RobotSettings.FromStream(SettingsFileRead);
				}
			}
		}

		/// <summary>
		/// Write the robot settings to robotsettings.ini
		/// </summary>
		public void WriteSettings()
		{
			// File.Create truncates any existing file before the settings are written.
			using (Stream SettingsFileWrite = File.Create(SETTINGS_FILENAME))
			{
				m_robotSettings.Serialize(SettingsFileWrite);
			}
		}

		/// <summary>
		/// Shutdown the app
		/// </summary>
		public void Shutdown()
		{
			m_scorpionMCU.StopThreads();
		}

		/// <summary>
		/// Send the robot a command to stop
		/// </summary>
		public void Stop()
		{
			// The emergency stop goes first, and the zero wheel speed is also sent so that the
			// setpoint is cleared.
			m_scorpionMCU.EmergencyStop();
			m_scorpionMCU.SetWheelSpeed(0, 0);
		}

		public void ResetPosition()
		{
			SetPosition(new DevicePosition(0, 0, 0));
		}

		public void SetPosition(DevicePosition _position)
		{
			m_scorpionMCU.SetPosition(_position.X, _position.Y, _position.Z);
		}

		/// <summary>
		/// Turn closed-loop control on 
		/// </summary>
		/// <param name="_closedLoop"></param>
		public void SetFeedback(bool _closedLoop)
		{
			// Every setting change is pushed to the controller straight away, but it is not saved
			// to file. Only SetCalibration persists.
			m_robotSettings.ClosedLoopControl = _closedLoop;
			m_scorpionMCU.ApplySettings(m_robotSettings);
		}

		public void Move2D(DevicePosition _position)
		{
			// Only the magnitude of X is sent. The direction goes in Flag3, with 0 for positive
			// and 1 for zero or negative.
			RSACommand move2D = new RSACommand
			{
				CommandId = -1,
				CommandType = 1,
				Data1 = Math.Abs(_position.X),
				Data2 = 0,
				Data3 = 0,
				Flag1 = 1,
				Flag2 = 1,
				Flag3 = (short)(_position.X > 0 ? 0 : 1),
				Flag4 = 0
			};

			m_scorpionMCU.SendCommand(move2D);
		}

		public DeviceCalibrationSettings GetCalibration()
		{
			return new DeviceCalibrationSettings(m_robotSettings.DriveWheelEncoderCount, m_robotSettings.RobotMechanicsDiameterRight);
		}

		public void ApplySettings()
		{
			m_scorpionMCU.ApplySettings(m_robotSettings);
		}

		public void SetCalibration(DeviceCalibrationSettings _calibrationSettings)
		{
			// Only the pulse count is taken from the calibration. The diameter in the argument is
			// ignored.
			m_robotSettings.DriveWheelEncoderCount = _calibrationSettings.PulsesPerRevolution;
			m_scorpionMCU.ApplySettings(m_robotSettings);
			WriteSettings();
		}

		/// <summary>
		/// Set the direct speed of the left and right motors
		/// </summary>
		/// <param name="_leftMotor"></param>
		/// <param name="_rightMotor"></param>
		public void SetMotorSpeeds(double _leftMotor, double _rightMotor)
		{
			m_scorpionMCU.SetWheelSpeed(_leftMotor, _rightMotor);
		}

		/// <summary>
		/// Set the drive power
		/// </summary>
		/// <param name="_speed"></param>
		public void SetStraightLineSpeed(double _speed)
		{
			m_robotSettings.StraightLineSpeed = _speed;
			m_scorpionMCU.ApplySettings(m_robotSettings);
		}

		/// <summary>
		/// Lift the probe
		/// </summary>
		/// <param name="_probePosition"></param>
		/// <param name="_time"></param>
		/// <param name="_distance"></param>
		public void SetProbeLift(ScorpionProbeLift.ProbePosition _probePosition, float? _time, ushort? _distance)
		{
			ScorpionProbeLift scorpionProbeLift = new ScorpionProbeLift
			{
				Position = _probePosition,
				Time = _time,
				Distance = _distance
			};

			ProbeLiftHelper.ProbeLift(scorpionProbeLift);
		}

		internal void EnableRoutineMeasurements(bool _enable)
		{
			m_scorpionMCU.EnableRoutineMeasurements(_enable);
		}
	}
}
