namespace Milabex.Devices.ScorpionMono
{
	public static class ProbeLiftHelper
	{
		/// <summary>
		/// The lock keeps the time, distance and move writes of one request from interleaving with
		/// another request's writes.
		/// </summary>
		private static object m_MessageLock = new object();

		/// <summary>
		/// Send a command to move the probe lift up or down
		/// </summary>
		/// <param name="_scorpionProbeLift"></param>
		public static void ProbeLift(ScorpionProbeLift _scorpionProbeLift)
		{
			const string I2C_PREFIX = " -y 3 8 ";
			lock (m_MessageLock)
			{
				if (_scorpionProbeLift.Time != null)
				{
					// Time is sent in tenths. 2.5 becomes 25. Values above 25.5 wrap when cast to
					// byte.
					byte time = (byte)(_scorpionProbeLift.Time.Value * 10f);
					I2CHelper.RunI2CSet(I2C_PREFIX + string.Format("3 0x{0:x2}", time));
				}
				if (_scorpionProbeLift.Distance != null)
				{
					// Distance is sent as a low byte followed by a high byte.
					I2CHelper.RunI2CSet(I2C_PREFIX + string.Format("4 0x{0:x2} 0x{1:x2}",
						_scorpionProbeLift.Distance & 0xFF,
						(_scorpionProbeLift.Distance >> 8)));
				}
				string command;
				if (_scorpionProbeLift.Position == ScorpionProbeLift.ProbePosition.Down)
				{
					command = "1 0x18";
				}
				else
				{
					command = "1 0x08";
				}
				I2CHelper.RunI2CSet(I2C_PREFIX + command);
			}
		}
	}

	/// <summary>
	/// Data representation class for arm motor control instructions
	/// </summary>
	public class ScorpionProbeLift
	{
		public enum ProbePosition { Up, Down }
		public ProbePosition Position { get; set; }
		public float? Time { get; set; }
		public ushort? Distance { get; set; }
	}
}
