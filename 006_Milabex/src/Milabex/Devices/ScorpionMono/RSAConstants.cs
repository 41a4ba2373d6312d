/*
 * Holds indices and fixed values shared with the microcontroller firmware: word positions in the
 * MCU-to-host status frame, framing bytes and lengths, command and setting identifiers, and
 * scaling constants. Each group numbers itself independently, so one value can mean different
 * things. For example, 1 is POSITION_X, BC_ISMANUAL, ROBOT_ROUTINECOMMANDS and SETTING_DRIVE_KP.
 */
namespace Milabex.Devices.ScorpionMono
{
	/// <summary>
	/// Relevant C# constants that must match the firmware variables
	/// </summary>
	public class RSAConstants
	{
		/// <summary>
		/// These word indices line up with RobotSensorsPacket, where each field sits at byte offset
		/// index × 2: ACTIVE_WHEEL_POS 14 is at offset 28 and PWM_L 43 is at offset 86.
		/// </summary>
		public const byte ACTIVE_WHEEL_POS = 14;
		public const byte ACTIVE_WHEEL_SETPOS = 15;
		public const byte ADC_1 = 13;
		public const byte ADC_2 = 20;

		/// <summary>
		/// BC_ values reuse numbers from other groups, such as 11 for both BC_IMU_CLOCK and
		/// MODEL_X_HIGH, so a number alone does not tell which table it belongs to.
		/// </summary>
		public const byte BC_IMU_ALPHA = 12;
		public const byte BC_IMU_CLOCK = 11;
		public const byte BC_ISMANUAL = 1;
		public const byte BC_SENSOR_RATE = 6;
		public const byte BC_SERVO_0 = 7;
		public const byte BC_SERVO_1 = 8;
		public const byte BC_SETSPEEDL = 2;
		public const byte BC_SETSPEEDL_BACK = 9;
		public const byte BC_SETSPEEDR = 3;
		public const byte BC_SETSPEEDR_BACK = 10;
		public const byte BC_START_MFL = 4;
		public const byte BC_STOP_MFL = 5;

		public const byte COMMAND_ID = 16;
		public const byte COMMAND_PERCENTCOMPLETE = 17;
		/// <summary>
		/// 0xC350 is 50000; unlike its neighbours this is an int rather than a byte index.
		/// </summary>
		public const int COMMAND_TIMEOUT = 0xC350;
		public const byte COMMAND_TYPE = 18;

		public const byte CURRENT_DRAW = 34;

		public const byte DEBUG1 = 37;
		public const byte DEBUG2 = 38;
		public const byte DEBUG3 = 39;
		public const byte DEBUG4 = 40;
		public const byte DEBUG5 = 41;
		public const byte DEBUG6 = 42;

		/// <summary>
		/// Each encoder count is split into a LOW and a HIGH word at adjacent indices, low first.
		/// These match offsets 42 to 48 and 62 to 64 in RobotSensorsPacket.
		/// </summary>
		public const byte ENCODERCOUNT_ACTIVEBACK_HIGH = 32;
		public const byte ENCODERCOUNT_ACTIVEBACK_LOW = 31;
		public const byte ENCODERCOUNT_LEFT_HIGH = 22;
		public const byte ENCODERCOUNT_LEFT_LOW = 21;
		public const byte ENCODERCOUNT_RIGHT_HIGH = 24;
		public const byte ENCODERCOUNT_RIGHT_LOW = 23;

		/// <summary>
		/// All four trailer bytes share one value, while the four header bytes below all differ.
		/// </summary>
		public const byte FOOTER1 = 0xFD;
		public const byte FOOTER2 = 0xFD;
		public const byte FOOTER3 = 0xFD;
		public const byte FOOTER4 = 0xFD;

		/// <summary>
		/// HEADER_LENGTH counts the four HEADER constants that follow.
		/// </summary>
		public const byte HEADER_LENGTH = 4;
		public const byte HEADER1 = 0xFF;
		public const byte HEADER2 = 0xFE;
		public const byte HEADER3 = 0xFC;
		public const byte HEADER4 = 0xFB;
		public const byte HOST2MCU_LENGTH = 0x2A;
		public const byte IMU_YAW_OK = 35;
		public const byte INERTIAL_RX = 28;
		public const byte INERTIAL_RY = 29;
		public const byte INERTIAL_RZ = 30;
		public const byte INERTIAL_X = 25;
		public const byte INERTIAL_Y = 26;
		public const byte INERTIAL_Z = 27;

		public const int LEICA_CALC_DOWNSCALER = 0x2710;
		/// <summary>
		/// 0x40 is 64, the number of 16-bit words in the 128-byte RobotSensorsPacket;
		/// HOST2MCU_LENGTH 0x2A is 42.
		/// </summary>
		public const byte MCU2HOST_LENGTH = 0x40;
		public const byte MODEL_THETA = 10;
		/// <summary>
		/// MODEL_X and MODEL_Y are split into low and high words like the encoder counts. Their
		/// HIGH words (11, 12) come after MODEL_THETA rather than next to the LOW words (8, 9).
		/// </summary>
		public const byte MODEL_X_HIGH = 11;
		public const byte MODEL_X_LOW = 8;
		public const byte MODEL_Y_HIGH = 12;
		public const byte MODEL_Y_LOW = 9;
		public const byte MOTOR_STATUS = 33;
		public const int NDE_ADC_SAMPLERATE_DOWNSCALER = 0x5dc;
		public const int NDE_RATELIMITHIGH = 80000;
		public const byte NDE_RATELIMITLOW = 0;

		public const byte POSITION_THETA = 3;
		public const byte POSITION_X = 1;
		public const byte POSITION_Y = 2;
		public const byte PWM_L = 43;
		public const byte PWM_R = 44;
		public const byte ROBOT_CORRECT_POSITION = 9;
		public const byte ROBOT_EMERGENCY_STOP = 8;
		public const byte ROBOT_NEWCOMMAND = 6;
		public const byte ROBOT_PING = 10;
		public const byte ROBOT_RESET = 4;
		public const byte ROBOT_ROUTINECOMMANDS = 1;
		public const byte ROBOT_SENDBACKROUTINEMEASUREMENTS = 3;
		public const byte ROBOT_SETPOSITION = 5;
		public const byte ROBOT_SETTINGS = 2;
		public const byte ROBOT_STATUS = 36;
		public const byte ROBOT_TEST_CONNECTION = 7;

		public const byte SEN_SPEEDL = 4;
		public const byte SEN_SPEEDR = 5;
		public const byte SET_SPEEDL = 6;
		public const byte SET_SPEEDR = 7;
		public const byte SETTING_DRIVE_KD = 3;
		public const byte SETTING_DRIVE_KI = 2;
		public const byte SETTING_DRIVE_KP = 1;
		public const byte SETTING_READ_KD = 6;
		public const byte SETTING_READ_KI = 5;
		public const byte SETTING_READ_KP = 4;
		public const byte SETTING_WHEELBASE = 7;
		public const byte SETTINGS_BACK_WHEEL_OFFSET = 19;
		public const byte SETTINGS_CLOSED_LOOP_CONTROL = 21;
		public const byte SETTINGS_CONVERSIONFACTOR_L = 8;
		public const byte SETTINGS_CONVERSIONFACTOR_R = 9;
		public const byte SETTINGS_HEADINGCONTROLLER1 = 10;
		public const byte SETTINGS_HEADINGCONTROLLER2 = 11;
		public const byte SETTINGS_LEICA_X = 16;
		public const byte SETTINGS_LEICA_Y = 17;
		public const byte SETTINGS_LEICA_Z = 18;
		public const byte SETTINGS_MINIMUM_PWM = 20;
		public const byte SETTINGS_SLOW_DOWN_DIST = 15;
		public const byte SETTINGS_SPEED_UP_DIST = 14;
		public const byte SETTINGS_STRAIGHT_SPEED = 12;
		public const byte SETTINGS_TURN_SPEED = 13;
		public const byte SETTINGS_UTTRIGGER_MM = 22;

		public const int TRANSMIT_ROUTINE_DATA_TO_HOST_DOWNSCALER = 0x3e8;

		public const byte WAITING_FOR_COMMAND = 19;
	}
}
