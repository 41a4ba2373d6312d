/*
 * Holds robot configuration as a struct of public fields, read from and written to a stream as
 * JSON with Newtonsoft.Json, where each field name is the JSON key. FromDefault supplies a
 * built-in set. ScorpionMCU.ApplySettings scales a subset of these fields into one settings
 * command.
 */
using Newtonsoft.Json;
using System.IO;

namespace Milabex.Devices.ScorpionMono.RSA
{
	public struct RobotSettings
	{
		public int BaudRateCoreHardware;
		public bool ClosedLoopControl;
		public string CoreHardwareDevice;
		public string DefaultServer;
		public int DrivePID_Kd;
		public int DrivePID_Ki;
		public int DrivePID_Kp;
		public double DriveWheelEncoderCount;
		public double HeadingGain1;
		public double HeadingGain2;
		public int MinimumPWM;
		public string PossibleServers;
		public int RearPID_Kd;
		public int RearPID_Ki;
		public int RearPID_Kp;
		public double RobotMechanicsBackWheelOffset;
		public double RobotMechanicsDiameterLeft;
		public double RobotMechanicsDiameterRight;
		public double RobotMechanicsMaxSpeedRPS;
		public double RobotMechanicsWheelBase;
		public string RobotName;
		public int RobotType;
		public int ServerPort;
		public double SlowDownDistance;
		public double SpeedUpDistance;
		public double StraightLineSpeed;
		public double TurnSpeed;
		public double UTTriggerMM;

		public static RobotSettings FromStream( Stream _rsStream )
		{
			// Disposing the reader also closes the caller's stream, so the stream cannot be reused
			// after the call. Fields absent from the JSON keep their default values (0, false or
			// null).
			using( var sr = new StreamReader( _rsStream ) )
			{
				return JsonConvert.DeserializeObject<RobotSettings>( sr.ReadToEnd() );
			}
		}

		/// <summary>
		/// Writes every public field as one JSON object. Disposing the writer flushes the text and
		/// closes the caller's stream.
		/// </summary>
		public void Serialize( Stream _rsStream )
		{
			var str = JsonConvert.SerializeObject( this );
			using( var sw = new StreamWriter( _rsStream ) )
			{
				sw.Write( str );
			}
		}

		public static RobotSettings FromDefault()
		{
			// ApplySettings turns these into shorts. For example, the wheel base of 188.0 becomes
			// 1880 and a DrivePID_Kp of 2 becomes 200.
			return new RobotSettings
			{
				BaudRateCoreHardware = 115200,
				ClosedLoopControl = true,
				CoreHardwareDevice = "/dev/tty04",
				DefaultServer = "192.168.9.2",
				DrivePID_Kd = 5,
				DrivePID_Ki = 0,
				DrivePID_Kp = 2,
				DriveWheelEncoderCount = 1440.0,
				HeadingGain1 = 5.0,
				HeadingGain2 = 0.029999999999999999,
				MinimumPWM = 50,
				PossibleServers = "192.168.9.2",
				RearPID_Kd = 0,
				RearPID_Ki = 0,
				RearPID_Kp = 0,
				RobotMechanicsBackWheelOffset = 130.0,
				RobotMechanicsDiameterLeft = 69.5,
				RobotMechanicsDiameterRight = 69.5,
				RobotMechanicsMaxSpeedRPS = 0.5,
				RobotMechanicsWheelBase = 188.0,
				RobotName = "Scorpion 2",
				RobotType = 1,
				ServerPort = 18745,
				SlowDownDistance = 50.0,
				SpeedUpDistance = 50.0,
				StraightLineSpeed = 120.0,
				TurnSpeed = 40.0,
				UTTriggerMM = 1.0
			};
		}
	}
}
