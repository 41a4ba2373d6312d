/*
 * Application-service wrapper around the library DeviceManager. Loading starts the session
 * initiator, optionally with a given IP address, builds the DeviceManager on it and logs each
 * started session to the console. Command sending and the message broker pass straight through to
 * that manager, so none of them can be used before Load has run.
 */
using Selrodex.SIMS.DependencyInjection;
using Milabex.Devices;
using Milabex.Devices.Common;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Selrodex.SIMS.DeviceManager
{
	public class DeviceManagerService : IDeviceManagerService, IApplicationService, IApplicationServiceManualIP
	{
		Milabex.Devices.Common.DeviceManager m_deviceManager;
		ISessionInitiator m_sessionInitiator;

		public DeviceManagerService(ISessionInitiator _sessionInitiator)
		{
			m_sessionInitiator = _sessionInitiator;
		}

		public Milabex.Devices.Common.DeviceManager DeviceManager
		{
			get
			{
				return m_deviceManager;
			}
		}

		public DeviceMessageBroker MessageBroker
		{
			get
			{
				return m_deviceManager.MessageBroker;
			}
		}

		public void SendCommand(Guid _sessionId, IDeviceCommand _command)
		{
			m_deviceManager.SendCommand(_sessionId, _command);
		}

		public Task<DeviceCommandResponseMessage> SendCommandAndAwaitResponseAsync(Guid _sessionId, IDeviceCommand _command, int _timeout)
		{
			return m_deviceManager.SendCommandAndAwaitResponseAsync(_sessionId, _command, _timeout);
		}

		/// <summary>
		/// Stops new sessions first, then detaches the log handler, then shuts down the manager's
		/// existing devices.
		/// </summary>
		public void Shutdown()
		{
			m_sessionInitiator.Stop();
			m_sessionInitiator.SessionStarted -= SessionInitiator_SessionStarted;
			m_deviceManager.Shutdown();
		}

		public void StartService()
		{
			m_sessionInitiator.Start();
			// The initiator starts before the manager is built and before the handler is attached,
			// so a session that starts in between is not logged.
			m_deviceManager = new Milabex.Devices.Common.DeviceManager(m_sessionInitiator);
			m_sessionInitiator.SessionStarted += SessionInitiator_SessionStarted;			
		}

		public void StartService(string _IPAddress)
		{
			// Same sequence as StartService, except that the initiator starts with the given
			// address.
			m_sessionInitiator.StartWithIP(_IPAddress);
			m_deviceManager = new Milabex.Devices.Common.DeviceManager(m_sessionInitiator);
			m_sessionInitiator.SessionStarted += SessionInitiator_SessionStarted;
		}
		
		private void SessionInitiator_SessionStarted(object sender, SessionStartedEventArgs e)
		{
			//new device manager session started
			Console.WriteLine("Device session started {0}", e.SessionHandler.SessionId);
		}

		private void DeviceHostProcess_OutputDataReceived(object _sender, DataReceivedEventArgs _e)
		{
		}

		public void Load()
		{
			StartService();
		}

		public void Unload()
		{
			Shutdown();
		}

		public void Load(string IPAddress)
		{
			StartService(IPAddress);
		}
	}
}
