/*
 * Presents a Crawler as an IAcquisitionDevice. ProcessCommand dispatches each host command by type
 * to a handler that drives the crawler or the status LED, and every outgoing notice travels
 * through SendMessage to OnDeviceMessage. Initialise starts the crawler, reports the new state and
 * starts a one-second timer that sends battery status no more often than every five seconds.
 * Crawler detach events are forwarded as DeviceDetachedMessage, and a failing handler moves
 * DeviceState to Errored.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Timers;
using Milabex.Devices.Common.Firmware;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using Milabex.Devices.Scorpion.Battery;

namespace Milabex.Devices.ScorpionMono
{
	public class ScorpionMonoDevice : IAcquisitionDevice
	{
		/// <summary>
		/// Battery messages are spaced by more than this many seconds, checked on each 1-second
		/// tick. After a send at t = 0, the ticks at 1 to 5 s fail the &gt; 5 test, and the tick
		/// near 6 s sends.
		/// </summary>
		private const int BATTERY_STATUS_MESSAGE_RATE = 5;

		/// <summary>
		/// MinValue makes the first tick after initialisation send straight away.
		/// </summary>
		private DateTime m_lastBatteryStatusTimestamp = DateTime.MinValue;
		
		private Crawler m_crawler;
		private System.Timers.Timer m_updateTimer;

		public DeviceState DeviceState { get; private set; }
		public DeviceSpecification DeviceSpecification { get; private set; }

		public event EventHandler<DeviceMessageEventArgs> OnDeviceMessage;

		/// <summary>
		/// The specification comes from an embedded resource plus a firmware version file. The
		/// detach handler is attached only after the crawler's settings have loaded.
		/// </summary>
		public ScorpionMonoDevice()
		{
			this.CreateDeviceSpecification();

			this.m_crawler = new Crawler();
			this.m_crawler.LoadSettings();
			LedHelper.SetLedState( LEDMode.Panic, LEDColour.Off );
			this.m_crawler.DeviceDetached += this.Crawler_DeviceDetached;
		}

		private void Crawler_DeviceDetached( object _sender, EventArgs _e )
		{
			this.SendDeviceDetached();
		}

		/// <summary>
		/// Each call stops and disposes any previous timer before creating a new one.
		/// </summary>
		private void StartStatusTimer()
		{
			this.m_updateTimer?.Stop();
			this.m_updateTimer?.Dispose();
			this.m_updateTimer = new System.Timers.Timer
			{
				Interval = 1000.0,
				Enabled = true,
				AutoReset = true
			};
			// System.Timers raises Elapsed on a thread-pool thread, so battery messages can go out
			// while a command is being handled.
			this.m_updateTimer.Elapsed += this.OnUpdateTimer;
		}

		private void StopStatusTimer()
		{
			// Only stops the timer. The next StartStatusTimer disposes it.
			this.m_updateTimer?.Stop();
		}

		private void OnUpdateTimer( object _sender, EventArgs _e )
		{
			this.CheckSendBatteryStatus();
		}

		private void CheckSendBatteryStatus()
		{
			if( ( DateTime.Now - this.m_lastBatteryStatusTimestamp ).TotalSeconds > ScorpionMonoDevice.BATTERY_STATUS_MESSAGE_RATE )
			{
				this.SendBatteryStatus( BatteryHelper.GetBatteryState() );
				this.m_lastBatteryStatusTimestamp = DateTime.Now;
			}
		}

		/// <summary>
		/// Any exception from a handler is caught, logged and reported to the host as a device
		/// error. Command types not listed here are ignored.
		/// </summary>
		public void ProcessCommand( IDeviceCommand _command )
		{
			try
			{
				switch( _command.CommandType )
				{
					case DeviceCommandType.Initialise:
					this.InitialiseDevice( _command );
					break;

					case DeviceCommandType.Shutdown:
					this.ShutdownDevice( _command );
					break;

					case DeviceCommandType.StopDevice:
					this.StopDevice( _command );
					break;

					case DeviceCommandType.SetDeviceCalibration:
					this.SetDeviceCalibration( _command );
					break;

					case DeviceCommandType.GetDeviceCalibration:
					this.GetDeviceCalibration( _command );
					break;

					case DeviceCommandType.SetDevicePositionRelative:
					this.SetDevicePositionRelative( _command );
					break;

					case DeviceCommandType.ResetDevicePosition:
					this.ResetDevicePosition( _command );
					break;

					case DeviceCommandType.SetMotorSpeeds:
					this.SetMotorSpeeds( _command );
					break;

					case DeviceCommandType.SetJoystickDrive:
					this.SetJoystickDrive( _command );
					break;

					case DeviceCommandType.SetDeviceProbePosition:
					this.SetDeviceProbePosition( _command );
					break;

					case DeviceCommandType.SetLedState:
					this.SetDeviceLedState( _command );
					break;

					case DeviceCommandType.UpdateFirmware:
					this.UpdateFirmware( _command );
					break;
				}
			}
			catch( Exception ex )
			{
				Console.WriteLine( string.Format( "Process command failed : {0}", _command.CommandType.ToString() ) );
				try
				{
					// Only GetDeviceCalibration answers with a response message on success, so
					// only it gets an explicit failed response before the error state is reported.
					if( _command.CommandType == DeviceCommandType.GetDeviceCalibration )
					{
						this.SendMessage( new DeviceCommandResponseMessage { CommandId = _command.CommandId, Success = false } );
					}
					this.SetDeviceError( ex.Message );
				}
				catch( Exception )
				{
					// With the session down there is no host to report to.
				}
			}
		}

		private void CreateDeviceSpecification()
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			// GetManifestResourceStream returns null unless this name exactly matches an embedded
			// resource.
			string manifestResourceName = "Selrodex.SIMS.Devices.Scorpion.ScorpionMonoDeviceSpecification.xml";
			this.DeviceSpecification = new DeviceSpecification();
			this.DeviceSpecification.Deserialize( executingAssembly.GetManifestResourceStream( manifestResourceName ) );
			this.DeviceSpecification.SetFirmwareVersions( FirmwareVersionHelper.ReadFirmwareVersionsFromInfoFile( "Firmware/Version.info" ) );
		}

		private void InitialiseDevice( IDeviceCommand _command )
		{
			// The crawler starts before Initialised is reported. The status timer, routine
			// measurements, settings and position reset follow, and the LED turns solid amber
			// last.
			this.m_crawler.Start();
			this.DeviceState = DeviceState.Initialised;
			this.SendDeviceStateChangedMessage();
			this.StartStatusTimer();
			this.m_crawler.EnableRoutineMeasurements( true );
			this.m_crawler.ApplySettings();
			this.m_crawler.ResetPosition();
			LedHelper.SetLedState( LEDMode.Solid, LEDColour.Amber );
		}

		private void ShutdownDevice( IDeviceCommand _command )
		{
			// The timer stops first, then the crawler. DeviceState is not changed here.
			this.StopStatusTimer();
			this.m_crawler.Shutdown();
			LedHelper.SetLedState( LEDMode.Panic, LEDColour.Off );
		}

		private void StopDevice( IDeviceCommand _command )
		{
			this.m_crawler.Stop();
		}

		private void SetDeviceCalibration( IDeviceCommand _command )
		{
			// The as casts in these handlers yield null for a command of another class, which then
			// throws inside ProcessCommand's try and is reported as a device error.
			var command = _command as SetDeviceCalibrationCommand;
			this.m_crawler.SetCalibration( command.CalibrationSettings );
		}

		private void GetDeviceCalibration( IDeviceCommand _command )
		{
			var deviceCalibrationSettings = this.m_crawler.GetCalibration();
			DeviceCommandResponseMessage commandResponseMessage = new DeviceCommandResponseMessage();
			commandResponseMessage.CommandId = _command.CommandId;
			// The result order is pulses per revolution, then wheel diameter.
			commandResponseMessage.ResultData = new double[]
			{
				deviceCalibrationSettings.PulsesPerRevolution,
				deviceCalibrationSettings.WheelDiameter
			};
			commandResponseMessage.Success = true;
			this.SendMessage( commandResponseMessage );
		}

		private void SetDevicePositionRelative( IDeviceCommand _command )
		{
			var command = _command as SetDevicePositionRelativeCommand;
			var deltaPosition = command.DeltaPosition;
			// Feedback is enabled and the position zeroed before the move is issued.
			this.m_crawler.SetFeedback( true );
			this.m_crawler.ResetPosition();
			this.m_crawler.Move2D( deltaPosition );
		}

		private void ResetDevicePosition( IDeviceCommand _command )
		{
			this.m_crawler.ResetPosition();
		}

		private void SetMotorSpeeds( IDeviceCommand _command )
		{
			var command = _command as SetMotorSpeedsCommand;

			// Immediate commands set both motors. Otherwise only LeftMotor is used, as the
			// straight-line speed, and RightMotor is ignored.
			if( command.Immediate )
			{
				var motorSpeeds = command.MotorSpeeds;
				this.m_crawler.SetMotorSpeeds( command.MotorSpeeds.LeftMotor, command.MotorSpeeds.RightMotor );
			}
			else
			{
				this.m_crawler.SetStraightLineSpeed( command.MotorSpeeds.LeftMotor );
			}
		}

		private void SetJoystickDrive( IDeviceCommand _command )
		{
			var command = _command as SetJoystickDriveCommand;
			var motorSpeeds = command.MotorSpeeds;
			this.m_crawler.SetMotorSpeeds( motorSpeeds.LeftMotor, motorSpeeds.RightMotor );
		}

		private void SetDeviceProbePosition( IDeviceCommand _command )
		{
			var command = _command as SetDeviceProbePositionCommand;
			// Only Down maps to Down; every other host value becomes Up.
			Milabex.Devices.ScorpionMono.ScorpionProbeLift.ProbePosition probePosition = command.Position == Devices.ProbePosition.Down ? Milabex.Devices.ScorpionMono.ScorpionProbeLift.ProbePosition.Down : Milabex.Devices.ScorpionMono.ScorpionProbeLift.ProbePosition.Up;
			this.m_crawler.SetProbeLift( probePosition, command.Time, command.Distance );
		}

		private void SetDeviceLedState( IDeviceCommand _command )
		{
			var command = _command as SetLedStateCommand;
			LedHelper.SetLedState( command.Mode, command.Colour );
		}

		private void UpdateFirmware(IDeviceCommand _command)
		{
			Console.WriteLine("Updating firmware");

			LedHelper.SetLedState(LEDMode.Strobe, LEDColour.Green);

			var command = _command as UpdateFirmwareCommand;
			var firmwareUpdateHandler = new ScorpionFirmwareUpdateHandler();
			// If the update throws, ProcessCommand's catch marks the device errored and no reboot
			// is started.
			firmwareUpdateHandler.UpdateFirmware(command.FirmwarePayload, command.FirmwareVersions, command.FirmwarePackageSHA1Hash);

			Console.WriteLine("Sending reboot command");
			LedHelper.SetLedState(LEDMode.Solid, LEDColour.Green);
			// Starts the system reboot command without waiting for it to finish.
			Process.Start("reboot");
		}

		private void FakeRebootForDebug()
		{

		}

		private void SendMessage( IDeviceMessage _message )
		{
			// With no subscriber attached, the message is dropped.
			this.OnDeviceMessage?.Invoke( this, new DeviceMessageEventArgs( _message ) );
		}

		private void SendDeviceStateChangedMessage()
		{
			this.SendMessage( new DeviceStateChangedMessage
			{
				DeviceState = this.DeviceState
			} );
		}

		private void SendDeviceDetached()
		{
			Console.WriteLine( "DeviceDetached" );
			this.SendMessage( new DeviceDetachedMessage() );
		}

		private void SendBatteryStatus( SBSBatteryState _batteryState )
		{
			BatteryStatusMessage message = new BatteryStatusMessage
			{
				BatteryId = "SCORPION BATTERY",
				BatteryLevel = _batteryState.RelativeStateOfCharge,
				TimeToEmpty = _batteryState.RunTimeToEmpty,
				Connected = true
			};
			
			// A charge of 999 is sent as level 0 with Connected set to false. Any other value
			// passes through unchanged as the level.
			if( _batteryState.RelativeStateOfCharge == 999 )
			{
				message.BatteryLevel = 0.0;
				message.Connected = false;
			}
			else
			{
				message.BatteryLevel = _batteryState.RelativeStateOfCharge;
				message.Connected = true;
			}

			this.SendMessage( message );
		}

		private void SetDeviceError( string _message )
		{
			Console.WriteLine( "Device error: " + _message );
			// Errored is reported together with the exception text. Nothing here clears it, though
			// a later Initialise sets Initialised.
			this.DeviceState = DeviceState.Errored;
			this.SendMessage( new DeviceStateChangedMessage
			{
				DeviceState = this.DeviceState,
				Message = _message
			} );
		}
	}
}
