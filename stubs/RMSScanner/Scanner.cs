// Stand-in for the RMS scanner on its two FTDI USB channels: the crawler (serial number RMS_MCA) and
// the control box (RMS_MCB). It answers the byte protocol that FTDI_USB.RMSbase, RMSCrawler and RMSBox
// speak:
// - each command byte is echoed at once; the host then sends ACK (240) or NAK (15), and a command
//   runs on ACK only;
// - Ready (120) is then answered with one byte: 97 ready, 98 busy while a move runs, 99 with no scan
//   head fitted;
// - version (55), serial (115), the pulses of the last calibration sweep (110), pulses per mm (111)
//   and the box's alignment (89) are answered with a 4-byte little-endian integer;
// - data commands take their payload, echo it and run on the ACK that follows; the joystick commands
//   (118, 84) take theirs without an echo; the rest are bare commands.
// A move keeps the crawler busy for the time that its distance takes at its speed, and the control
// box's power cycle stops every move where it is. Presence, scan head length, firmware versions and
// serial number are state: a run sets them in the program's .config (RMSScanner.Present as 0 or 1,
// RMSScanner.HeadLength in mm, RMSScanner.CrawlerFirmware, RMSScanner.BoxFirmware,
// RMSScanner.SerialNumber) with FTD2XX_NET.Devices naming "RMSScanner.Scanner, RMSScanner"; a test
// creates a Scanner and sets its properties.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using FTD2XX_NET;

namespace RMSScanner
{
	public class Scanner
	{
		#region Protocol bytes
		private const byte ACK = 240;
		private const byte NAK = 15;
		private const byte CMDReady = 120;
		private const byte CMDVersion = 55;
		private const byte CMDSerial = 115;
		private const byte StatusReady = 97;
		private const byte StatusBusy = 98;
		private const byte StatusNoHead = 99;
		#endregion

		/// <summary>
		/// Encoder counts of the scan head per mm of travel.
		/// </summary>
		public const int PulsesPerMM = 8;

		#region State
		private static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		private readonly object m_Lock = new object();
		private readonly Channel m_Crawler;
		private readonly Channel m_Box;
		private bool m_Present;
		private Move m_Head = new Move(0);
		private Move m_Tractor = new Move(0);
		private bool m_Forward = true;
		private int m_SweepPulses;
		private int m_BridgeSpeed = 100;
		private int m_TractorSpeed = 350;
		private float m_Resolution = 1;

		/// <summary>
		/// Whether both USB channels are plugged in; GetLineStatus answers 0 and opens fail while not.
		/// </summary>
		public bool Present
		{
			get { return m_Present; }
			set
			{
				lock (m_Lock)
				{
					m_Present = value;
					m_Crawler.Reset();
					m_Box.Reset();
				}
			}
		}

		/// <summary>
		/// Length in mm between the scan head's end sensors, which a calibration sweep measures; 0 while
		/// no head is fitted.
		/// </summary>
		public int HeadLength { get; set; }
		public int CrawlerFirmware { get; set; }
		public int BoxFirmware { get; set; }
		public int SerialNumber { get; set; }
		/// <summary>
		/// The value the control box keeps for AlignmentWrite and answers to AlignmentRead.
		/// </summary>
		public int Alignment { get; set; }
		/// <summary>
		/// Set by LimitOn/LimitOff and by each scan line's limit flag.
		/// </summary>
		public bool LimitSwitches { get; private set; }
		/// <summary>
		/// Drive rates of the tractors set by the joystick commands (0 at rest).
		/// </summary>
		public int LeftWheel { get; private set; }
		public int RightWheel { get; private set; }

		/// <summary>
		/// Position of the scan head in mm from its zero end, now.
		/// </summary>
		public double HeadPosition
		{
			get { return m_Head.At(Now) / PulsesPerMM; }
		}

		/// <summary>
		/// Tractor travel in motor steps from the start, forwards positive, now.
		/// </summary>
		public int TractorPosition
		{
			get { return (int)Math.Round(m_Tractor.At(Now)); }
		}

		public bool Busy
		{
			get { return Now < Math.Max(m_Head.End, m_Tractor.End); }
		}

		private static double Now
		{
			get { return s_Clock.Elapsed.TotalMilliseconds; }
		}
		#endregion

		/// <summary>
		/// Takes its state from the program's settings and plugs in both channels.
		/// </summary>
		public Scanner()
		{
			m_Crawler = new Channel(this, "RMS Crawler", CrawlerPayloadLength, RunCrawler);
			m_Box = new Channel(this, "RMS Control Box", BoxPayloadLength, RunBox);
			Present = Setting("Present", 1) != 0;
			HeadLength = Setting("HeadLength", 600);
			CrawlerFirmware = Setting("CrawlerFirmware", 12);
			BoxFirmware = Setting("BoxFirmware", 12);
			SerialNumber = Setting("SerialNumber", 1);
			FTDI.Attach("RMS_MCA", m_Crawler);
			FTDI.Attach("RMS_MCB", m_Box);
		}

		private static int Setting(string name, int fallback)
		{
			int value;
			return int.TryParse(ConfigurationManager.AppSettings["RMSScanner." + name], out value) ? value : fallback;
		}

		#region Crawler
		/// <summary>
		/// Payload length of a crawler command: positive when echoed and run on ACK, negative when taken
		/// without an echo, 0 for none.
		/// </summary>
		private static int CrawlerPayloadLength(byte command)
		{
			switch (command)
			{
				case 54: return 19;                                         // scan line
				case 102: case 103: case 107: case 108: case 85: return 4;  // tractors, bridge speed, tractor speed, acceleration
				case 118: return -2;                                        // joystick x, y
				case 84: return -4;                                         // dual joystick, right then left
				default: return 0;
			}
		}

		private byte[] RunCrawler(byte command, byte[] data)
		{
			double bridgeMsPerCount = m_BridgeSpeed / 1000.0;
			int end = HeadLength * PulsesPerMM;
			switch (command)
			{
				case CMDReady:
					return new[] { HeadLength <= 0 ? StatusNoHead : Busy ? StatusBusy : StatusReady };
				case CMDVersion:
					return BitConverter.GetBytes(CrawlerFirmware);
				case CMDSerial:
					return BitConverter.GetBytes(SerialNumber);
				case 110:
					return BitConverter.GetBytes(m_SweepPulses);
				case 111:
					return BitConverter.GetBytes(PulsesPerMM);
				case 54:
					// High and low time of each count's pulse in µs, travel in mm, sample spacing in mm,
					// direction, limit flag, and an extra travel in quarter mm.
					m_Forward = data[16] == 62;
					LimitSwitches = data[17] == ACK;
					m_Resolution = BitConverter.ToSingle(data, 12);
					MoveHeadBy(BitConverter.ToInt32(data, 8) * PulsesPerMM + data[18] * PulsesPerMM / 4.0,
					           (BitConverter.ToInt32(data, 0) + BitConverter.ToInt32(data, 4)) / 1000.0);
					break;
				case 102:
				case 103:
					double from = m_Tractor.At(Now);
					int steps = BitConverter.ToInt32(data, 0) * (command == 102 ? 1 : -1);
					m_Tractor = new Move(Now, m_TractorSpeed / 100.0, from, from + steps);
					break;
				case 107: m_BridgeSpeed = BitConverter.ToInt32(data, 0); break;
				case 108: m_TractorSpeed = BitConverter.ToInt32(data, 0); break;
				case 85: break;                                             // acceleration: moves here run at steady speed
				case 118:
					LeftWheel = (data[1] - 100) + (data[0] - 100);
					RightWheel = (data[1] - 100) - (data[0] - 100);
					break;
				case 84:
					RightWheel = BitConverter.ToInt16(data, 0);
					LeftWheel = BitConverter.ToInt16(data, 2);
					break;
				case 114: Stop(); break;                                    // reset
				case 119: m_Head = new Move(m_Head.At(Now)); break;         // nudge stop
				case 60: m_Forward = false; break;
				case 62: m_Forward = true; break;
				case 86: MoveHeadBy(m_Resolution * PulsesPerMM, bridgeMsPerCount); break;  // nudge one sample spacing
				case 87: MoveHeadBy(PulsesPerMM / 4.0, bridgeMsPerCount); break;           // nudge a quarter mm
				case 79: LimitSwitches = true; break;
				case 80: LimitSwitches = false; break;
				case 100: MoveHead(bridgeMsPerCount, 0); break;             // head to zero
				case 99:                                                    // calibration sweep between the end sensors
					if (HeadLength > 0)
					{
						MoveHead(bridgeMsPerCount, 0, end);
						m_SweepPulses = end;
					}
					break;
				case 90: MoveHead(bridgeMsPerCount, end, 0); break;         // full length and back
				case 121: MoveHead(bridgeMsPerCount, m_Forward ? end : 0); break;  // bridge to the end ahead
				case 122: MoveHeadBy(PulsesPerMM, bridgeMsPerCount); break; // bridge 1 mm
			}
			return null;
		}

		private void MoveHeadBy(double counts, double msPerCount)
		{
			MoveHead(msPerCount, m_Head.At(Now) + (m_Forward ? counts : -counts));
		}

		/// <summary>
		/// Starts the head from where it is now through the given points, each kept between the head's
		/// end sensors.
		/// </summary>
		private void MoveHead(double msPerCount, params double[] points)
		{
			double now = Now;
			List<double> path = new List<double> { m_Head.At(now) };
			foreach (double point in points)
				path.Add(Math.Max(0, Math.Min(HeadLength * PulsesPerMM, point)));
			m_Head = new Move(now, msPerCount, path.ToArray());
		}

		private void Stop()
		{
			double now = Now;
			m_Head = new Move(m_Head.At(now));
			m_Tractor = new Move(m_Tractor.At(now));
			LeftWheel = 0;
			RightWheel = 0;
		}
		#endregion

		#region Control box
		private static int BoxPayloadLength(byte command)
		{
			return command == 97 || command == 88 ? 4 : 0;        // power cycle, alignment write
		}

		private byte[] RunBox(byte command, byte[] data)
		{
			switch (command)
			{
				case CMDReady: return new[] { StatusReady };
				case CMDVersion: return BitConverter.GetBytes(BoxFirmware);
				case CMDSerial: return BitConverter.GetBytes(SerialNumber);
				case 89: return BitConverter.GetBytes(Alignment);
				case 88: Alignment = BitConverter.ToInt32(data, 0); break;
				case 97: Stop(); break;                               // power cycle of the crawler's drives
			}
			return null;
		}
		#endregion

		#region Channel and moves
		/// <summary>
		/// One USB channel: echoes commands and payloads, waits for ACK, and runs what it was sent.
		/// </summary>
		private sealed class Channel : FTDI.IDevice
		{
			private const int AwaitCommand = 0, AwaitAck = 1, AwaitData = 2, AwaitDataAck = 3;
			private readonly Scanner m_Scanner;
			private readonly string m_Description;
			private readonly Func<byte, int> m_PayloadLength;
			private readonly Func<byte, byte[], byte[]> m_Run;
			private readonly List<byte> m_Data = new List<byte>();
			private int m_State;
			private byte m_Command;
			private int m_Length;

			public Channel(Scanner scanner, string description, Func<byte, int> payloadLength, Func<byte, byte[], byte[]> run)
			{
				m_Scanner = scanner;
				m_Description = description;
				m_PayloadLength = payloadLength;
				m_Run = run;
			}

			public bool Present
			{
				get { return m_Scanner.Present; }
			}

			public string Description
			{
				get { return m_Description; }
			}

			public void Reset()
			{
				m_State = AwaitCommand;
			}

			public void Receive(byte[] data, Action<byte[]> reply)
			{
				lock (m_Scanner.m_Lock)
				{
					foreach (byte b in data)
						Take(b, reply);
				}
			}

			private void Take(byte b, Action<byte[]> reply)
			{
				switch (m_State)
				{
					case AwaitCommand:
						m_Command = b;
						m_State = AwaitAck;
						reply(new[] { b });
						break;
					case AwaitAck:
						m_State = AwaitCommand;
						if (b != ACK)
						{
							if (b != NAK)
								Take(b, reply);                     // no answer to the echo: a new command
							break;
						}
						m_Length = m_PayloadLength(m_Command);
						m_Data.Clear();
						if (m_Length != 0)
						{
							m_State = AwaitData;
							break;
						}
						byte[] answer = m_Run(m_Command, null);
						if (answer != null)
							reply(answer);
						break;
					case AwaitData:
						m_Data.Add(b);
						if (m_Data.Count < Math.Abs(m_Length))
							break;
						if (m_Length < 0)
						{
							m_State = AwaitCommand;
							m_Run(m_Command, m_Data.ToArray());
							break;
						}
						m_State = AwaitDataAck;
						reply(m_Data.ToArray());
						break;
					case AwaitDataAck:
						m_State = AwaitCommand;
						if (b == ACK)
							m_Run(m_Command, m_Data.ToArray());
						else if (b != NAK)
							Take(b, reply);                         // the payload went unanswered: a new command
						break;
				}
			}
		}

		/// <summary>
		/// A travel through points at a steady rate from a moment of the clock; a single point stands still.
		/// </summary>
		private sealed class Move
		{
			private readonly double m_Start;
			private readonly double m_MsPerCount;
			private readonly double[] m_Points;
			public readonly double End;

			public Move(double position) : this(0, 0, position)
			{
			}

			public Move(double start, double msPerCount, params double[] points)
			{
				m_Start = start;
				m_MsPerCount = msPerCount;
				m_Points = points;
				double counts = 0;
				for (int i = 1; i < points.Length; i++)
					counts += Math.Abs(points[i] - points[i - 1]);
				End = start + counts * msPerCount;
			}

			public double At(double now)
			{
				double counts = m_MsPerCount > 0 ? (now - m_Start) / m_MsPerCount : double.MaxValue;
				for (int i = 1; i < m_Points.Length; i++)
				{
					double leg = Math.Abs(m_Points[i] - m_Points[i - 1]);
					if (counts < leg)
						return m_Points[i - 1] + Math.Sign(m_Points[i] - m_Points[i - 1]) * counts;
					counts -= leg;
				}
				return m_Points[m_Points.Length - 1];
			}
		}
		#endregion
	}
}
