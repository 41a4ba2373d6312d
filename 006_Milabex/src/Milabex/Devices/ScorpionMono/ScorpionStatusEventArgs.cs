/*
 * Wraps one RobotSensorsPacket for status events, set only at construction; reading the property
 * returns a copy of the struct.
 */
using Milabex.Devices.ScorpionMono.RSA;
using System;

namespace Milabex.Devices.ScorpionMono
{
	public class ScorpionStatusEventArgs : EventArgs
	{
		public ScorpionStatusEventArgs(RobotSensorsPacket _robotSensorsPacket)
		{
			RobotSensorsPacket = _robotSensorsPacket;
		}

		public RobotSensorsPacket RobotSensorsPacket { get; private set; }
	}
}
