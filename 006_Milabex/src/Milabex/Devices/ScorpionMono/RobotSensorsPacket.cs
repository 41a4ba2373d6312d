/*
 * Overlays named 16-bit fields on a 128-byte status frame from the controller, and builds one by
 * copying a raw byte array into that layout. Each field's byte offset is twice its word index in
 * RSAConstants.
 */
using System;
using System.Runtime.InteropServices;

namespace Milabex.Devices.ScorpionMono
{
	/// <summary>
	/// Explicit layout pins every field to its byte offset; bytes 0 to 7 and 90 to 127 have no
	/// named field.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 128)]
	public struct RobotSensorsPacket
	{
		[FieldOffset(08)]
		public short SEN_SPEEDL;

		[FieldOffset(10)]
		public short SEN_SPEEDR;

		[FieldOffset(12)]
		public short SET_SPEEDL;

		[FieldOffset(14)]
		public short SET_SPEEDR;

		[FieldOffset(16)]
		public short MODEL_X_LOW;

		[FieldOffset(18)]
		public short MODEL_Y_LOW;

		[FieldOffset(20)]
		public short MODEL_THETA;

		[FieldOffset(22)]
		public short MODEL_X_HIGH;

		[FieldOffset(24)]
		public short MODEL_Y_HIGH;

		[FieldOffset(28)]
		public short ACTIVE_WHEEL_POS;

		[FieldOffset(30)]
		public short ACTIVE_WHEEL_SETPOS;

		[FieldOffset(32)]
		public short COMMAND_ID;

		[FieldOffset(34)]
		public short COMMAND_PERCENTCOMPLETE;

		[FieldOffset(36)]
		public short COMMAND_TYPE;

		[FieldOffset(38)]
		public short WAITING_FOR_COMMAND;

		/// <summary>
		/// Declared out of order, but it fills the gap at offset 26 between MODEL_Y_HIGH and
		/// ACTIVE_WHEEL_POS.
		/// </summary>
		[FieldOffset(26)]
		public short ADC_1;

		[FieldOffset(40)]
		public short ADC_2;

		[FieldOffset(42)]
		public short ENCODERCOUNT_LEFT_LOW;

		[FieldOffset(44)]
		public short ENCODERCOUNT_LEFT_HIGH;

		[FieldOffset(46)]
		public short ENCODERCOUNT_RIGHT_LOW;

		[FieldOffset(48)]
		public short ENCODERCOUNT_RIGHT_HIGH;

		[FieldOffset(50)]
		public short InertiaX;

		[FieldOffset(52)]
		public short InertiaY;

		[FieldOffset(54)]
		public short InertiaZ;

		[FieldOffset(56)]
		public short INERTIAL_RX;

		[FieldOffset(58)]
		public short INERTIAL_RY;

		[FieldOffset(60)]
		public short INERTIAL_RZ;

		[FieldOffset(62)]
		public short ENCODERCOUNT_ACTIVEBACK_LOW;

		[FieldOffset(64)]
		public short ENCODERCOUNT_ACTIVEBACK_HIGH;

		[FieldOffset(66)]
		public short MOTOR_STATUS;

		[FieldOffset(68)]
		public short CURRENT_DRAW;

		[FieldOffset(70)]
		public short IMU_YAW_OK;

		[FieldOffset(72)]
		public short ROBOT_STATUS;

		[FieldOffset(74)]
		public short DEBUG1;

		[FieldOffset(76)]
		public short DEBUG2;

		[FieldOffset(78)]
		public short DEBUG3;

		[FieldOffset(80)]
		public short DEBUG4;

		[FieldOffset(82)]
		public short DEBUG5;

		[FieldOffset(84)]
		public short DEBUG6;

		[FieldOffset(86)]
		public short PWM_L;

		[FieldOffset(88)]
		public short PWM_R;

		public RobotSensorsPacket(byte[] _data)
		{
			// Only an array of exactly 128 bytes is accepted; any other length, including empty,
			// throws before anything is copied.
			if (_data.Length != Marshal.SizeOf<RobotSensorsPacket>())
			{
				throw new Exception("data size mismatch");
			}
			// Pinning stops the garbage collector from moving the array while its address is used;
			// the shorts are read in the machine's native byte order.
			var pinnedMemory = GCHandle.Alloc(_data, GCHandleType.Pinned);
			try
			{
				this = Marshal.PtrToStructure<RobotSensorsPacket>(pinnedMemory.AddrOfPinnedObject());
			}
			catch
			{
				// A failed copy leaves every field zero instead of throwing.
				this = new RobotSensorsPacket();
			}
			finally
			{
				// Freed in finally, so the pin is released on every path.
				pinnedMemory.Free();
			}
		}
	}
}
