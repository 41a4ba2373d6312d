/*
 * Talks to the robot microcontroller over a serial port, exchanging arrays of shorts framed by
 * header and footer bytes. Public command methods build a fixed-length array and enqueue it under
 * a lock. The write thread first queues a connection test and blocks until the read thread has
 * matched a packet header; it then sends one queued frame per pass, or a ping when idle. The read
 * thread locks onto the four-byte header, reads each packet and raises ScorpionStatusUpdate or
 * DeviceDetached according to the packet id. StartThreads must run before any frame flows, and
 * StopThreads or Dispose end both loops and close the port.
 */
using BBBCSIO;
using RJCP.IO.Ports;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Milabex.Devices.ScorpionMono.RSA
{
	public class ScorpionMCU
	{
		/// <summary>
		/// Half a second serves twice: the reset line is held low this long, and the write thread
		/// pings after this much idle time.
		/// </summary>
		private const int PING_DELAY = 500;
		/// <summary>
		/// Guards m_commandQueue. The public command methods fill it from any thread, and the write
		/// thread drains it.
		/// </summary>
		private readonly object m_commandQueueLock = new object();
		private readonly Queue<short[]> m_commandQueue = new Queue<short[]>();
		/// <summary>
		/// The read thread sets this on the first valid header, and nothing resets it. The write
		/// thread blocks on it before sending anything.
		/// </summary>
		private readonly ManualResetEvent m_commsEstablished = new ManualResetEvent( false );
		/// <summary>
		/// Starting at MinValue means the first idle check after a send is measured against a real
		/// time.
		/// </summary>
		private DateTime m_lastWriteTime = DateTime.MinValue;
		private SerialPortStream m_serial;
		private Thread m_readThread;
		private Thread m_writeThread;
		/// <summary>
		/// These flags keep the thread loops running. Clearing them asks each loop to end at its
		/// next check.
		/// </summary>
		private bool m_serialWriteActive;
		private bool m_serialReadActive;

		public event EventHandler DeviceDetached;
		public event EventHandler<ScorpionStatusEventArgs> ScorpionStatusUpdate;
		
		public ScorpionMCU( string portName )
		{
			this.InitialiseSerial( portName );
		}

		/// <summary>
		/// Pulses GPIO67 low for PING_DELAY ms and back high, then waits 10 ms. Any error is only
		/// logged, so StartThreads still goes on to open the port.
		/// </summary>
		private void ForceReset()
		{
			try
			{
				using( var resetPort = new OutputPortMM( GpioEnum.GPIO67 ) )
				{
					resetPort.Write( false );
					Thread.Sleep( PING_DELAY );
					resetPort.Write( true );
					Thread.Sleep( 10 );
					resetPort.ClosePort();
				}
			}
			catch( Exception e )
			{
				Console.WriteLine( "reset error: {0}", e.Message );
			}
		}

		/// <summary>
		/// Sets 115200 baud, 8 data bits, no parity, one stop bit and no handshake. StartThreads
		/// opens the port later.
		/// </summary>
		private void InitialiseSerial( string _portName )
		{
			this.m_serial = new SerialPortStream( _portName );
			this.m_serial.BaudRate = 115200;
			this.m_serial.DataBits = 8;
			this.m_serial.Parity = Parity.None;
			this.m_serial.StopBits = StopBits.One;
			this.m_serial.Handshake = Handshake.None;
		}

		/// <summary>
		/// Resets the MCU, then closes and reopens the port. Each thread is created only when its
		/// flag is clear, so a second call without StopThreads reopens the port but starts no extra
		/// thread.
		/// </summary>
		public void StartThreads()
		{
			Console.WriteLine("Resetting MCU");
			this.ForceReset();
			Console.WriteLine("Resetting Serial");
			if (this.m_serial.IsOpen)
			{
				this.m_serial.Close();
			}
			this.m_serial.Open();

			if (!this.m_serialReadActive)
			{
				this.m_readThread = new Thread(new ThreadStart(this.ReadFunction));
				this.m_serialReadActive = true;
				this.m_readThread.Start();
			}

			if (!this.m_serialWriteActive)
			{
				this.m_writeThread = new Thread(new ThreadStart(this.WriteFunction));
				this.m_serialWriteActive = true;
				this.m_writeThread.Start();
			}
		}

		/// <summary>
		/// The flags are cleared before joining so that each loop can leave. The port is closed
		/// only after both joins return.
		/// </summary>
		public void StopThreads()
		{
			this.m_serialReadActive = false;
			this.m_serialWriteActive = false;
			this.m_readThread?.Join();
			this.m_writeThread?.Join();
			this.m_serial.Close();
		}

		private void WriteFunction()
		{
			// The connection test is queued first, so it is the first frame sent once the read
			// thread reports a header.
			this.CommsTest();

			try
			{
				this.m_commsEstablished.WaitOne();

				while( this.m_serialWriteActive )
				{
					short[] _command;
					// At most one frame goes out per 10 ms pass, so a burst of n queued commands
					// takes about n × 10 ms to drain.
					if (this.TryDequeueCommand(out _command))
					{
						this.SendToMCU( _command );
						this.m_lastWriteTime = DateTime.Now;
					}
					else if( ( DateTime.Now - this.m_lastWriteTime ).TotalMilliseconds > PING_DELAY )
					{
						// A ping is queued only when the queue was empty and more than PING_DELAY
						// ms have passed since the last write. For example, with the last write at
						// t = 0, an empty check at t = 510 ms queues the ping and the next pass
						// sends it.
						this.Ping();
						this.m_lastWriteTime = DateTime.Now;
					}

					Thread.Sleep(10);
				}
			}
			catch( ThreadAbortException ex )
			{
				this.DeviceDetached?.Invoke( this, EventArgs.Empty );
				Console.WriteLine( ex.Message );
				
				// Dispose clears the flag before it aborts the threads: the link then shuts down.
				if( this.m_serialWriteActive )
				{
					this.StopThreads();
					this.StartThreads();
				}
			}
		}

		private void ReadFunction()
		{
			// _index counts the header bytes matched so far while hunting, and _data keeps those
			// bytes.
			int _index = 0;
			byte[] _data = new byte[ 512 ];
			List<ScorpionPacket> _packetBuffer = new List<ScorpionPacket>();

			try
			{
				bool _synchronised = false;

				while( this.m_serialReadActive )
				{
					//handshake mechanism
					if( !_synchronised )
					{
						// While unsynchronised, bytes are taken one at a time and must match
						// HEADER1 to HEADER4 in order. Any mismatch restarts the count at zero.
						int _input = this.m_serial.ReadByte();
						if( ( _index == 0 && _input == RSAConstants.HEADER1 ) ||
							( _index == 1 && _input == RSAConstants.HEADER2 ) ||
							( _index == 2 && _input == RSAConstants.HEADER3 ) ||
							( _index == 3 && _input == RSAConstants.HEADER4 ) )
						{
							_data[ _index ] = (byte)_input;
							_index++;
							if( _index != 4 )
							{
								continue;
							}

							// Once all four bytes match, execution falls through and reads the
							// packet body in this same pass.
							_synchronised = true;
							Console.WriteLine( "synchronized" );
						}
						else
						{
							_index = 0;
							continue;
						}
					}
					else
					{
						// Once synchronised, each packet must begin directly with the four header
						// bytes. Otherwise the reader goes back to hunting byte by byte.
						this.ReadBlock( _data, 0, 4 );
						if( _data[ 0 ] != RSAConstants.HEADER1 || _data[ 1 ] != RSAConstants.HEADER2 || _data[ 2 ] != RSAConstants.HEADER3 || _data[ 3 ] != RSAConstants.HEADER4 )
						{
							Console.WriteLine( "Lost sync" );
							_synchronised = false;
							continue;
						}
					}

					// Set again on every packet, but only the first Set releases the waiting write
					// thread.
					this.m_commsEstablished.Set();
					// After the header come one byte passed to the ScorpionPacket constructor,
					// then Id, Number and Total at one byte each. Then come as many data bytes as
					// the packet's Data array holds.
					ScorpionPacket _packet = new ScorpionPacket( this.m_serial.ReadByte() );
					_packet.Id = (uint)this.m_serial.ReadByte();
					_packet.Number = this.m_serial.ReadByte();
					_packet.Total = this.m_serial.ReadByte();
					
					this.ReadBlock( _packet.Data, 0, _packet.Data.Length );

					// Packets collect here until one arrives whose Number is at least its Total.
					_packetBuffer.Add( _packet );

					// Only single-packet messages are handled; a completed multi-packet message is
					// logged and dropped.
					if( _packet.Number >= _packet.Total )
					{
						// If the collected count differs from Total, the buffer is emptied. For
						// example, two stray packets plus a single-packet message give 3 != 1; the
						// buffer is cleared, and the current packet is still dispatched below
						// because its Total is 1.
						if( _packet.Total != _packetBuffer.Count )
						{
							Console.WriteLine( "missing packet {0} != {1}", _packet.Total, _packetBuffer.Count );
							_packetBuffer.Clear();
						}

						if( _packet.Total == 1 )
						{
							switch( _packet.Id )
							{
								// Id 0x02 carries sensor readings, raised as ScorpionStatusUpdate
								// on this read thread.
								case 0x02:
								var _packetData = new RobotSensorsPacket( _packet.Data );
								if (this.ScorpionStatusUpdate != null)
								{
									this.ScorpionStatusUpdate( this, new ScorpionStatusEventArgs( _packetData ) );
								}

								// Each position value arrives as a low and a high short, which
								// ReadData rejoins. The divisors 10 and 100 undo the scaling that
								// SetPosition applies.
								var x = this.ReadData(_packetData.MODEL_X_LOW, _packetData.MODEL_X_HIGH)/10.0;
								var y = this.ReadData(_packetData.MODEL_Y_LOW, _packetData.MODEL_Y_HIGH) / 10.0;
								var theta = _packetData.MODEL_THETA / 100.0;
								break;
								case 0x05:
								// Id 0x05 raises DeviceDetached from the read thread, and the loop
								// keeps reading.
								this.DeviceDetached?.Invoke( this, System.EventArgs.Empty );
								break;
								default:
								Console.WriteLine( "relayed {0} packet(s)", _packet.Total );
								break;
							}
							_packetBuffer.Clear();
						}
						else
						{
							Console.WriteLine( "unsupported {0}-packet message", _packet.Total );
							_packetBuffer.Clear();
						}
					}

					//listen for end packet
					byte[] _end = new byte[ 4 ];
					// Four bytes follow every packet, whether handled or not. They are consumed
					// here so the next pass starts at the next header.
					this.ReadBlock( _end, 0, _end.Length );
				}
			}
			catch( ThreadAbortException ex )
			{
				this.DeviceDetached?.Invoke( this, EventArgs.Empty );
				Console.WriteLine( ex.Message );

				if( this.m_serialReadActive )
				{
					this.StopThreads();
					this.StartThreads();
				}
			}
		}

		/// <summary>
		/// Read may return fewer bytes than requested, so this loops, advancing the offset, until
		/// exactly _length bytes are in place.
		/// </summary>
		private void ReadBlock( byte[] _data, int _position, int _length )
		{
			var len = _length;
			while( len > 0 )
			{
				var c = this.m_serial.Read( _data, _position, len );
				len -= c;
				_position += c;
			}
		}

		/// <summary>
		/// A frame is four header bytes, then each short as two little-endian bytes, then four
		/// footer bytes, so n shorts give 2n + 8 bytes. For example, -2 (0xFFFE) is sent as 0xFE
		/// then 0xFF.
		/// </summary>
		private void SendToMCU( short[] _toSend )
		{
			var _data = new byte[ _toSend.Length * 2 + 8 ];
			_data[ 0 ] = RSAConstants.HEADER1;
			_data[ 1 ] = RSAConstants.HEADER2;
			_data[ 2 ] = RSAConstants.HEADER3;
			_data[ 3 ] = RSAConstants.HEADER4;
			for( var _i = 0; _i < _toSend.Length; _i++ )
			{
				var temp = _toSend[ _i ];
				_data[ 4 + ( _i << 1 ) ] = (byte)( temp & 0xFF );
				// The shift keeps the sign bits, and the byte cast keeps only the low eight bits
				// of the result.
				_data[ 4 + ( _i << 1 ) + 1 ] = (byte)( temp >> 8 );
			}
			_data[ _data.Length - 4 ] = RSAConstants.FOOTER1;
			_data[ _data.Length - 3 ] = RSAConstants.FOOTER2;
			_data[ _data.Length - 2 ] = RSAConstants.FOOTER3;
			_data[ _data.Length - 1 ] = RSAConstants.FOOTER4;
			this.m_serial.Write( _data, 0, _data.Length );
		}

		/// <summary>
		/// Callable from any thread; frames go out in the order they were enqueued.
		/// </summary>
		private void QueueCommand( short[] _commandData )
		{
			lock( this.m_commandQueueLock )
			{
				this.m_commandQueue.Enqueue( _commandData );
			}
		}

		private bool TryDequeueCommand( out short[] _commandData )
		{
			lock( this.m_commandQueueLock )
			{
				if( this.m_commandQueue.Count > 0 )
				{
					_commandData = this.m_commandQueue.Dequeue();
					return true;
				}

				_commandData = null;
				return false;
			}
		}

		private void ClearCommandQueue()
		{
			lock( this.m_commandQueueLock )
			{
				this.m_commandQueue.Clear();
			}
		}

		/// <summary>
		/// x and y are sent in tenths and theta in hundredths, truncated toward zero; for example,
		/// x = 12.34 becomes 123. Scaled values must fit in a short, so |x| and |y| can be at most
		/// 3276.7.
		/// </summary>
		public void CorrectPosition( double _x, double _y, double _theta )
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_CORRECT_POSITION;
			_data[ 1 ] = (short)( _x * 10 );
			_data[ 2 ] = (short)( _y * 10 );
			_data[ 3 ] = (short)( _theta * 100 );
			this.QueueCommand( _data );
		}
		public void SetPosition( double _x, double _y, double _theta )
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_SETPOSITION;
			_data[ 1 ] = (short)( _x * 10 );
			_data[ 2 ] = (short)( _y * 10 );
			_data[ 3 ] = (short)( _theta * 100 );
			this.QueueCommand( _data );
		}
		/// <summary>
		/// Data1 to Data3 are each scaled by 100, rounded with Math.Round's default
		/// midpoint-to-even rule and spread over two shorts. For example, Data1 = 500.0 gives
		/// 50000, stored as the bit pattern 0xC350 in slot 2 and 0 in slot 3 on a little-endian
		/// host.
		/// </summary>
		public void SendCommand( RSACommand _command )
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_NEWCOMMAND;
			_data[ 1 ] = _command.CommandType;
			this.WriteData( _data, (int)Math.Round( _command.Data1 * 100 ), 2 );
			this.WriteData( _data, (int)Math.Round( _command.Data2 * 100 ), 4 );
			this.WriteData( _data, (int)Math.Round( _command.Data3 * 100 ), 6 );
			_data[ 8 ] = _command.Flag1;
			_data[ 9 ] = _command.Flag2;
			_data[ 10 ] = _command.Flag3;
			_data[ 11 ] = _command.Flag4;
			_data[ 12 ] = _command.Flag5;
			_data[ 13 ] = _command.CommandId;
			this.QueueCommand( _data );
		}
		/// <summary>
		/// Splits a 32-bit value into two shorts in BitConverter byte order, with the low half
		/// first on a little-endian host. ReadData reverses this split.
		/// </summary>
		private void WriteData( short[] _target, int _data, int _offset )
		{
			var buffer = BitConverter.GetBytes( _data );
			_target[ _offset ] = BitConverter.ToInt16( buffer, 0 );
			_target[ _offset + 1 ] = BitConverter.ToInt16( buffer, 2 );
		}

		/// <summary>
		/// Joins two shorts into one int, with the low half in the lower bytes, matching the split
		/// WriteData makes.
		/// </summary>
		private int ReadData( short _low, short _high )
		{
			var buffer = new byte[ 4 ];
			Buffer.BlockCopy( BitConverter.GetBytes( _low ), 0, buffer, 0, 2 );
			Buffer.BlockCopy( BitConverter.GetBytes( _high ), 0, buffer, 2, 2 );
			return BitConverter.ToInt32( buffer, 0 );
		}

		/// <summary>
		/// Queues the fixed connection-test pattern. WriteFunction also queues this itself when the
		/// thread starts.
		/// </summary>
		public void CommsTest()
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_TEST_CONNECTION;
			_data[ 1 ] = 1;
			_data[ 2 ] = 10;
			_data[ 3 ] = 25;
			_data[ 4 ] = 100;
			_data[ 5 ] = 255;
			this.QueueCommand( _data );
		}
		public void Ping()
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_PING;
			this.QueueCommand( _data );
		}
		/// <summary>
		/// Pending commands are dropped first, so the stop is the next frame the write thread
		/// sends. A frame that has already been dequeued still goes out.
		/// </summary>
		public void EmergencyStop()
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_EMERGENCY_STOP;
			this.ClearCommandQueue();
			this.QueueCommand( _data );
		}
		/// <summary>
		/// Speeds are scaled by 100 and truncated; for example, 0.456 becomes 45. The same left and
		/// right values fill slots 2–3 and slots 9–10.
		/// </summary>
		public void SetWheelSpeed( double _left, double _right )
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_left *= 100;
			_right *= 100;
			_data[ 0 ] = RSAConstants.ROBOT_ROUTINECOMMANDS;
			_data[ 1 ] = 0x0001;

			_data[ 2 ] = (short)_left;
			_data[ 3 ] = (short)_right;

			_data[ 9 ] = (short)_left;
			_data[ 10 ] = (short)_right;

			this.QueueCommand( _data );
		}

		/// <summary>
		/// Front speeds go in slots 2–3 and back speeds in slots 9–10, scaled as in the two-wheel
		/// overload.
		/// </summary>
		public void SetWheelSpeed( double _leftFront, double _rightFront, double _leftBack, double _rightBack )
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_ROUTINECOMMANDS;
			_data[ 1 ] = 0x0001;

			_data[ 2 ] = (short)( _leftFront * 100 );
			_data[ 3 ] = (short)( _rightFront * 100 );

			_data[ 9 ] = (short)( _leftBack * 100 );
			_data[ 10 ] = (short)( _rightBack * 100 );

			this.QueueCommand( _data );
		}

		/// <summary>
		/// Only slots 7 and 8 are set. Slot 0, which the other builders fill with a command
		/// constant, stays 0.
		/// </summary>
		public void SetServo( short _servo0, short _servo1 )
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];

			_data[ 7 ] = _servo0;
			_data[ 8 ] = _servo1;

			this.QueueCommand( _data );
		}

		public void ResetMicrocontroller()
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_RESET;
			this.QueueCommand( _data );
		}

		public void EnableRoutineMeasurements( bool _enable )
		{
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_SENDBACKROUTINEMEASUREMENTS;
			_data[ 1 ] = (short)( _enable ? 1 : 0 );
			this.QueueCommand( _data );
		}

		/// <summary>
		/// Converts the settings to fixed-point shorts in fixed slots. Slots 16 to 18 stay 0.
		/// </summary>
		public void ApplySettings( RobotSettings _robotSettings )
		{
			Console.WriteLine( "Applying settings [encoder:{0} diameter:{1}, {2} speed:{3}, closedloop:{4}]",
				_robotSettings.DriveWheelEncoderCount,
				_robotSettings.RobotMechanicsDiameterLeft,
				_robotSettings.RobotMechanicsDiameterRight,
				_robotSettings.StraightLineSpeed,
				_robotSettings.ClosedLoopControl );
			short[] _data = new short[ RSAConstants.HOST2MCU_LENGTH ];
			_data[ 0 ] = RSAConstants.ROBOT_SETTINGS;
			_data[ 1 ] = (short)( _robotSettings.DrivePID_Kp * 100 );
			_data[ 2 ] = (short)( _robotSettings.DrivePID_Ki * 100 );
			_data[ 3 ] = (short)( _robotSettings.DrivePID_Kd * 100 );
			_data[ 4 ] = (short)( _robotSettings.RearPID_Kp * 100 );
			_data[ 5 ] = (short)( _robotSettings.RearPID_Ki * 100 );
			_data[ 6 ] = (short)( _robotSettings.RearPID_Kd * 100 );
			_data[ 7 ] = (short)( _robotSettings.RobotMechanicsWheelBase * 10 );
			_data[ 19 ] = (short)( _robotSettings.RobotMechanicsBackWheelOffset * 10 );
			// With the defaults, π × 69.5 / (4 × 1440) × 100000 ≈ 3790.6, which is sent as 3790.
			_data[ 8 ] = (short)( Math.PI * _robotSettings.RobotMechanicsDiameterLeft / ( 4.0 * _robotSettings.DriveWheelEncoderCount ) * 100000.0 );
			_data[ 9 ] = (short)( Math.PI * _robotSettings.RobotMechanicsDiameterRight / ( 4.0 * _robotSettings.DriveWheelEncoderCount ) * 100000.0 );
			_data[ 10 ] = (short)( _robotSettings.HeadingGain1 * 100 );
			_data[ 11 ] = (short)( _robotSettings.HeadingGain2 * 100 );
			// Speeds are sent unscaled and truncated, so 120.0 becomes 120.
			_data[ 12 ] = (short)_robotSettings.StraightLineSpeed;
			_data[ 13 ] = (short)_robotSettings.TurnSpeed;
			_data[ 14 ] = (short)( _robotSettings.SpeedUpDistance * 10 );
			_data[ 15 ] = (short)( _robotSettings.SlowDownDistance * 10 );
			_data[ 20 ] = (short)_robotSettings.MinimumPWM;
			_data[ 21 ] = (short)( _robotSettings.ClosedLoopControl ? 1 : 0 );
			_data[ 22 ] = (short)( _robotSettings.UTTriggerMM * 100.0 );
			this.QueueCommand( _data );
		}
		/// <summary>
		/// Each join waits at most 300 ms before the port is closed. Both thread fields are used
		/// without a null check, so StartThreads must have run first.
		/// </summary>
		public void Dispose()
		{
			this.m_serialReadActive = false;
			this.m_serialWriteActive = false;
			this.m_readThread.Abort();
			this.m_writeThread.Abort();
			this.m_readThread.Join( 300 );
			this.m_writeThread.Join( 300 );
			this.m_serial.Close();
		}
	}
}
