// Stand-in for FTDI's FTD2XX_NET managed driver (the class FTD2XX_NET.FTDI), with only the members
// that the program calls. The real class reaches FTDI USB serial chips through the D2XX driver; this
// one connects each serial number to a device stand-in in this process and carries the bytes between
// them: what the host writes goes to the device, what the device answers waits in the receive queue
// until the host reads it, and the event given to SetEventNotification is set on each answer.
// A device is attached by FTDI.Attach, or created on first open from the assembly-qualified type
// names listed (separated by ';') under the setting "FTD2XX_NET.Devices" of the program's .config.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;

namespace FTD2XX_NET
{
	public class FTDI
	{
		#region Types
		public enum FT_STATUS { FT_OK, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_IO_ERROR }
		public enum FT_FLOW_CONTROL : ushort { FT_FLOW_NONE = 0x0000 }
		public enum FT_DATA_BITS : byte { FT_BITS_8 = 8 }
		public enum FT_STOP_BITS : byte { FT_STOP_BITS_1 = 0 }
		public enum FT_PARITY : byte { FT_PARITY_EVEN = 2 }
		[Flags] public enum FT_PURGE : byte { FT_PURGE_RX = 1, FT_PURGE_TX = 2 }
		[Flags] public enum FT_EVENTS : uint { FT_EVENT_RXCHAR = 1 }

		public class FT_EEPROM_DATA
		{
			public string Description;
			public string SerialNumber;
		}

		/// <summary>
		/// The device end of one channel, as a device stand-in offers it.
		/// </summary>
		public interface IDevice
		{
			/// <summary>False while the device is unplugged or without power.</summary>
			bool Present { get; }
			string Description { get; }
			/// <summary>Takes the bytes the host wrote; the device answers through reply.</summary>
			void Receive(byte[] data, Action<byte[]> reply);
		}
		#endregion

		#region Devices on the bus
		private static readonly Dictionary<string, IDevice> s_Devices = new Dictionary<string, IDevice>();
		private static readonly HashSet<string> s_Opened = new HashSet<string>();
		private static bool s_ConfiguredDevicesCreated;

		/// <summary>
		/// Plugs a device in under a serial number; an open by that serial number reaches it.
		/// </summary>
		public static void Attach(string serialNumber, IDevice device)
		{
			lock (s_Devices)
			{
				s_Devices[serialNumber] = device;
			}
		}

		private static IDevice Find(string serialNumber)
		{
			lock (s_Devices)
			{
				if (!s_ConfiguredDevicesCreated)
				{
					s_ConfiguredDevicesCreated = true;
					string types = ConfigurationManager.AppSettings["FTD2XX_NET.Devices"] ?? "";
					foreach (string type in types.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
					{
						Activator.CreateInstance(Type.GetType(type.Trim(), true));
					}
				}
				IDevice device;
				s_Devices.TryGetValue(serialNumber, out device);
				return device;
			}
		}
		#endregion

		#region Handle
		private IDevice m_Device;
		private string m_SerialNumber;
		private readonly Queue<byte> m_Received = new Queue<byte>();
		private EventWaitHandle m_ReceivedEvent;
		private uint m_ReadTimeout = 1000;

		public bool IsOpen
		{
			get { return m_Device != null; }
		}

		/// <summary>
		/// Fails while no present device has that serial number, and while another handle holds it.
		/// </summary>
		public FT_STATUS OpenBySerialNumber(string serialnumber)
		{
			IDevice device = Find(serialnumber);
			if (device == null || !device.Present)
				return FT_STATUS.FT_DEVICE_NOT_FOUND;
			lock (s_Opened)
			{
				if (m_Device != null || !s_Opened.Add(serialnumber))
					return FT_STATUS.FT_DEVICE_NOT_OPENED;
			}
			m_SerialNumber = serialnumber;
			m_Device = device;
			Purge(FT_PURGE.FT_PURGE_RX | FT_PURGE.FT_PURGE_TX);
			return FT_STATUS.FT_OK;
		}

		public FT_STATUS Close()
		{
			if (m_Device == null)
				return FT_STATUS.FT_DEVICE_NOT_OPENED;
			lock (s_Opened)
			{
				s_Opened.Remove(m_SerialNumber);
			}
			m_Device = null;
			return FT_STATUS.FT_OK;
		}

		private FT_STATUS OpenStatus()
		{
			return m_Device == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
		}
		#endregion

		#region Settings (the line to an in-process device has no baud rate, framing or latency)
		public FT_STATUS SetBaudRate(uint BaudRate) { return OpenStatus(); }
		public FT_STATUS SetFlowControl(FT_FLOW_CONTROL FlowControl, byte Xon, byte Xoff) { return OpenStatus(); }
		public FT_STATUS SetDataCharacteristics(FT_DATA_BITS DataBits, FT_STOP_BITS StopBits, FT_PARITY Parity) { return OpenStatus(); }
		public FT_STATUS InTransferSize(uint InTransferSize) { return OpenStatus(); }
		public FT_STATUS SetLatency(byte Latency) { return OpenStatus(); }
		public FT_STATUS StopInTask() { return OpenStatus(); }
		public FT_STATUS RestartInTask() { return OpenStatus(); }
		public FT_STATUS ResetDevice() { return OpenStatus(); }
		public FT_STATUS ResetPort() { return OpenStatus(); }

		public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
		{
			m_ReadTimeout = ReadTimeout;
			return OpenStatus();
		}

		public FT_STATUS SetEventNotification(FT_EVENTS eventmask, EventWaitHandle eventhandle)
		{
			m_ReceivedEvent = eventhandle;
			return OpenStatus();
		}

		public FT_STATUS Purge(FT_PURGE purgemask)
		{
			if ((purgemask & FT_PURGE.FT_PURGE_RX) != 0)
			{
				lock (m_Received)
				{
					m_Received.Clear();
				}
			}
			return OpenStatus();
		}
		#endregion

		#region Status and identity
		/// <summary>
		/// Answers the transmitter-empty bits (0x60) while the device is present, and 0 once it is gone.
		/// </summary>
		public FT_STATUS GetLineStatus(ref byte LineStatus)
		{
			IDevice device = m_Device;
			LineStatus = (byte)(device != null && device.Present ? 0x60 : 0);
			return OpenStatus();
		}

		public FT_STATUS GetSerialNumber(out string SerialNumber)
		{
			SerialNumber = m_SerialNumber;
			return OpenStatus();
		}

		public FT_STATUS GetDescription(out string Description)
		{
			Description = m_Device == null ? null : m_Device.Description;
			return OpenStatus();
		}
		#endregion

		#region Data
		public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
		{
			numBytesWritten = 0;
			IDevice device = m_Device;
			if (device == null)
				return FT_STATUS.FT_DEVICE_NOT_OPENED;
			if (!device.Present)
				return FT_STATUS.FT_IO_ERROR;
			byte[] data = new byte[numBytesToWrite];
			Array.Copy(dataBuffer, data, numBytesToWrite);
			device.Receive(data, Deliver);
			numBytesWritten = (uint)numBytesToWrite;
			return FT_STATUS.FT_OK;
		}

		private void Deliver(byte[] data)
		{
			lock (m_Received)
			{
				foreach (byte b in data)
					m_Received.Enqueue(b);
				Monitor.PulseAll(m_Received);
			}
			EventWaitHandle receivedEvent = m_ReceivedEvent;
			if (receivedEvent != null)
				receivedEvent.Set();
		}

		/// <summary>
		/// Waits up to the read timeout for the bytes asked for, then hands over what has arrived.
		/// </summary>
		public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
		{
			numBytesRead = 0;
			if (m_Device == null)
				return FT_STATUS.FT_DEVICE_NOT_OPENED;
			DateTime end = DateTime.UtcNow.AddMilliseconds(m_ReadTimeout);
			lock (m_Received)
			{
				while (m_Received.Count < numBytesToRead)
				{
					TimeSpan left = end - DateTime.UtcNow;
					if (left <= TimeSpan.Zero || !Monitor.Wait(m_Received, left))
						break;
				}
				while (numBytesRead < numBytesToRead && m_Received.Count > 0)
					dataBuffer[numBytesRead++] = m_Received.Dequeue();
			}
			return FT_STATUS.FT_OK;
		}
		#endregion
	}
}
