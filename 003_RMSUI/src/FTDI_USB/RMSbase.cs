/*
 * Drives an FTDI USB serial link to one hardware unit, opened by the serial number "RMS_MC" plus a
 * channel letter. It talks to the unit with a byte handshake: the host sends a command byte, the
 * device echoes it, and the host answers ACK if the echo matches or NAK if it does not. Payload
 * writes follow the handshake and are echoed back byte for byte before a final ACK or NAK. All
 * transfers serialize on ftdiLock and wait on receivedDataEvent, so Connect must have succeeded
 * once before any exchange. On link loss the handshake closes and reconnects both shared devices,
 * and Ready and WaitReady poll the device's status byte.
 */
using System;
using System.Text;

namespace FTDI_USB
{
	/// <summary>
	/// Summary description for RMSbase.
	/// </summary>
	public class RMSbase
	{
		private FTD2XX_NET.FTDI ftdi = null;																					// variable used to access the FTDI DLL ('FTD2XX.NET.DLL')
		/// <summary>
		/// Receives the serial number and description in LoadProgramData before they are copied to
		/// the public fields.
		/// </summary>
		private FTD2XX_NET.FTDI.FT_EEPROM_DATA  pData = new FTD2XX_NET.FTDI.FT_EEPROM_DATA();
		#region Varibles

		/// <summary>
		/// Connect binds this event to the driver's received-character notification. Being an
		/// AutoResetEvent, a successful WaitOne clears it again.
		/// </summary>
		private System.Threading.AutoResetEvent receivedDataEvent;                                                           // Event to determine when data was received via USB
		private System.Threading.AutoResetEvent lineChangedEvent;                                                            // Event to determine USB status lines changed
		/// <summary>
		/// Suffix of the device serial number. The subclasses set "A" (crawler) or "B" (box) before
		/// calling Connect, and Ready and WaitReady reconnect with it.
		/// </summary>
		internal string Channel;
		/// <summary>
		/// These four fields are filled only by LoadProgramData, which sets both manufacturer
		/// fields to "N/A".
		/// </summary>
		public string Manufacturer;
		public string ManufacturerId;
		public string Description;
		public string SerialNumber;
		/// <summary>
		/// Countdown of Busy polls in WaitReady, set to 100 at the start of each call.
		/// </summary>
		private int ReconnectCount;

		/// <summary>
		/// Commands to Box and Crawler
		/// </summary>
		private const byte CMDSerial = 115;
		private const byte CMDVersion = 55;
		/// <summary>
		/// The CMDReady handshake waits 20 ms for the echo instead of 300 ms, and a successful one
		/// is followed by a single status byte.
		/// </summary>
		private const byte CMDReady = 120;

		/// <summary>
		/// The host sends ACK after a matching echo and NAK after a mismatch. Scanline also packs
		/// them as a flag byte.
		/// </summary>
		protected const byte ACK = 240;
		protected const byte NAK = 15;

		/// <summary>
		/// Status bytes read after a CMDReady handshake. Ready maps them to Ready, Busy and
		/// RMSHeadLost, and maps any other byte to Busy.
		/// </summary>
		private const byte statusReady = 97;
		private const byte statusBusy = 98;
		private const byte statusNoRMSHead = 99;
		#endregion

		#region Connect, Close and IsConnected
		/// <summary>
		/// Closes the handle if there is one and drops the object, so the next Connect creates a
		/// fresh FTDI instance.
		/// </summary>
		public void Close()																							// Close a device by handle
		{
			if (ftdi != null)
			{
				ftdi.Close();																// Close the device
			}
            ftdi = null;
		}

		/// <summary>
		/// Reading this property has side effects: it queries the line status, closes the device
		/// when that status is 0, and publishes the outcome in RMS_UI.Common.CommsOpen as 0 or 1.
		/// </summary>
		public bool IsConnected
		{
            get
            {
                byte status = 0;
                if(ftdi != null)
                { ftdi.GetLineStatus(ref status);
                // A zero line status counts as a lost link. Close sets ftdi to null, so the check
                // below then returns false.
                if (status == 0)
                    Close(); }
                if ((ftdi == null) || (!ftdi.IsOpen))																	// Is device only partially open?
                {
                    RMS_UI.Common.CommsOpen = 0;
                    return false;
                }

                RMS_UI.Common.CommsOpen = 1;
                return ftdi.IsOpen;
            }

			
		}

		/// <summary>
		/// Forces a fresh open even when the device is already open. Connect, by contrast, returns
		/// early for an open handle.
		/// </summary>
		public bool TestPhysicalConnection(string channel)
		{
            if (ftdi != null)
            {
                ftdi.Close();																// Close the device
                ftdi = null;
            }
			return Connect(channel);													// Open the device
		}

		
		/// <summary>
		/// Returns true at once when the device is already open. Otherwise it reuses or creates the
		/// FTDI object, opens the serial number (channel "A" gives RMS_MCA) and configures the
		/// port. Only the status of the open decides the return value.
		/// </summary>
		public bool Connect(string channel)
		{
			if (ftdi != null)
			{
				if (ftdi.IsOpen)															// Is device already open?	
				{
					return true;															// Be idempotent
				}
				else
				{																			// But if it's non-NULL, if must be a partially opened device
				    ftdi.Close();															// Get rid of the partial data
				}
			}
			else
			{
				ftdi = new FTD2XX_NET.FTDI();												// create the FTDI object
			}

            // A failed open leaves ftdi non-null but not open. IsConnected then reports false, and
            // the next Connect closes the object and retries.
            if (ftdi.OpenBySerialNumber("RMS_MC" + channel) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                return false;
            }
            // The 1000 ms read timeout set below also bounds the one-byte status read in Ready,
            // which has no event wait before it.
            ftdi.SetBaudRate(115200); 													//115200
            ftdi.SetFlowControl(FTD2XX_NET.FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0x11, 0x13);
            ftdi.SetDataCharacteristics(FTD2XX_NET.FTDI.FT_DATA_BITS.FT_BITS_8, FTD2XX_NET.FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTD2XX_NET.FTDI.FT_PARITY.FT_PARITY_EVEN);
            ftdi.SetTimeouts(1000, 1000);
            ftdi.InTransferSize(64);
            ftdi.SetLatency(5);
            // Input is stopped, both buffers are purged and input is restarted, so no stale bytes
            // come before the first handshake. The device is then reset.
            ftdi.StopInTask();
            ftdi.Purge(FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_RX | FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_TX);
            ftdi.RestartInTask();
            ftdi.ResetDevice();

            // The events are created on the first connect and kept; each later connect binds the
            // same ones to the new handle, so none piles up and none is closed under a waiter.
            if (receivedDataEvent == null) receivedDataEvent = new System.Threading.AutoResetEvent(false);
            if (lineChangedEvent == null) lineChangedEvent = new System.Threading.AutoResetEvent(false);
            // Every read loop in this class waits on this notification rather than polling the
            // queue.
            ftdi.SetEventNotification(FTD2XX_NET.FTDI.FT_EVENTS.FT_EVENT_RXCHAR, receivedDataEvent);

            if (RMS_UI.Program.LogDebugLine != null)
            {
                RMS_UI.Program.LogDebugLine("Open Comm RMS_MC" + channel);
            }


			// After a 60 ms pause the purge is repeated to discard anything received during the
			// reset and the pause. Leftover bytes here would be read as the next command's echo.
			System.Threading.Thread.Sleep(60);
			ftdi.StopInTask();
			ftdi.Purge(FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_RX | FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_TX);
			ftdi.RestartInTask();


			return true;																	// Return success
		}
		#endregion

		#region Programming of FTDI EEPROM

		/// <summary>
		/// Copies the device's serial number and description from the driver into the public
		/// fields. Any exception, including one from a null ftdi before Connect, is swallowed and
		/// leaves the fields as they were.
		/// </summary>
		public void LoadProgramData()
		{
			try
			{
                ftdi.GetSerialNumber(out pData.SerialNumber);
                ftdi.GetDescription(out pData.Description);
                Manufacturer = "N/A";
                ManufacturerId = "N/A";
                Description = pData.Description;
                SerialNumber = pData.SerialNumber;

			}
			catch(Exception)
			{

			}
		}

		#endregion

		#region Data hander to and from the UltraTrac box


		/// <summary>
		/// Serializes every exchange on the link. Monitor locks are reentrant, so Ready and ReadInt
		/// can call VerifySingleCommand while they already hold this lock.
		/// </summary>
		private object ftdiLock = new object();
		internal bool VerifySingleCommand(byte command)
		{
			lock (ftdiLock)
			{
				return VerifySingleCommandInner(command);
			}
		}

		/// <summary>
		/// Handshake: send the command byte, read the device's echo, then reply ACK if the echo
		/// matches and NAK if not. Returns true only when ACK was sent. The caller must hold
		/// ftdiLock.
		/// </summary>
		private bool VerifySingleCommandInner(byte command)
		{
		    // A lost link closes and reconnects both shared devices, the crawler and the box, not
		    // only this one. In that case the command is never sent.
		    if (!IsConnected)
            {
                RMS_UI.Program.LogDebugText(" Attempting reconnect ");
                RMS_UI.CommonDevices.RMScrawler.Close();
                RMS_UI.CommonDevices.RMSbox.Close();
                RMS_UI.CommonDevices.RMScrawler.Reconnect();
                RMS_UI.CommonDevices.RMSbox.Reconnect();
		        return false;
		    }
            bool result = false;
			UInt32 bytesWritten = 0;
			UInt32 bytesRead = 0;
			byte[] readbytes = new Byte[1];
			byte[] outbytes = new Byte[1];
			outbytes[0] = command;
			// Clearing the event and purging both buffers first ensures that the byte which wakes
			// the wait below is the echo of this command and not leftover data.
			receivedDataEvent.Reset();
			ftdi.Purge(FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_RX | FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_TX);
			FTD2XX_NET.FTDI.FT_STATUS ftStatus = ftdi.Write(outbytes, 1, ref bytesWritten);
			// Example: a CMDReady poll gives up after 20 ms without an echo, while any other
			// command waits up to 300 ms.
			int tOut = command == CMDReady ? 20 : 300; // make it shorter on the status check...we don't have time to wait that long!~
            result = receivedDataEvent.WaitOne(tOut);

			// The write status is checked only after the wait. A failed write triggers the same
			// reconnect of both devices.
			if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
			{
                RMS_UI.Program.LogDebugLine("status false - attempting reconnect ");
                RMS_UI.CommonDevices.RMScrawler.Close();
                RMS_UI.CommonDevices.RMSbox.Close();
                RMS_UI.CommonDevices.RMScrawler.Reconnect();
                RMS_UI.CommonDevices.RMSbox.Reconnect();

				return false;
			}
			// If the wait times out, the method returns false without sending ACK or NAK.
			if (result)
			{
                     FTD2XX_NET.FTDI.FT_STATUS ftStatus1 = ftdi.Read(readbytes, 1, ref bytesRead);
                     receivedDataEvent.Reset();
                     if (ftStatus1 != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                     {
                         RMS_UI.Program.LogDebugLine("  status false - FT_OK - attempting reconnect ");
                         RMS_UI.CommonDevices.RMScrawler.Close();
                         RMS_UI.CommonDevices.RMSbox.Close();
                         RMS_UI.CommonDevices.RMScrawler.Reconnect();
                         RMS_UI.CommonDevices.RMSbox.Reconnect();
                         return false;
                     }
               

				// Example: sending 55 and reading back 55 sends ACK and returns true. Reading any
				// other byte sends NAK and returns false.
				if (readbytes[0] == command)
				{
					outbytes[0] = ACK;
				}
				else
				{
					outbytes[0] = NAK;
				}
                receivedDataEvent.Reset();
                ftdi.Write(outbytes, 1, ref bytesWritten);
                return outbytes[0] == ACK;
			}
            return false;
		}

		/// <summary>
		/// Tries the handshake up to 10 times, 10 ms apart, then writes the payload and reads back
		/// the same number of bytes. It answers ACK if they equal what was sent and NAK otherwise.
		/// The reply is written through the caller's array, so data[0] is overwritten.
		/// </summary>
		internal bool VerifyCommand(byte command, byte[] data)
		{
			lock (ftdiLock)
			{

                bool result = false;
                // Logs the command as three digits; for example, 7 is logged as "007 ".
                RMS_UI.Program.LogDebugText(command.ToString("D3") + " ");
                // If every echo times out, this loop blocks for about 10 × (300 + 10) ms, roughly
                // 3.1 s, before giving up.
                for (int i = 0; i < 10; i++)
                {
                    if (VerifySingleCommandInner(command))
                    {
                        result = true;
                        break;
                    }
                    System.Threading.Thread.Sleep(10);
                }

                if (!result)
                {
                    RMS_UI.Program.LogDebugText(" Not Successful 1 ");
                    return false;
                }
                UInt32 bytesWritten = 0;
				UInt32 bytesRead = 0;
				byte[] returnBytes = new Byte[data.Length];
				byte[] outbytes = data;

				receivedDataEvent.Reset();
				ftdi.Write(outbytes, outbytes.Length, ref bytesWritten);

                 // Waits up to 1000 ms for the first echoed byte to arrive.
                 result = receivedDataEvent.WaitOne(1000);
                if (!result)
                {
                    RMS_UI.Program.LogDebugText(" Not Successful 2 ");
                    return false;
                }
                // Keep the signal so the read loop below sees the data already received.
                receivedDataEvent.Set();
                var readbytes = new Byte[data.Length];
                var count = data.Length;
                var position = 0;
                   
                 // The four timeouts count in total, not in a row, because the counter is never
                 // restored. At 2000 ms per wait, a silent device ends the loop after about 8 s.
                 int timeOutCount = 4;
                while (count > 0)
                {
                    result = receivedDataEvent.WaitOne(2000);
                    if (!result)
                    {
                        timeOutCount--;
                        if (timeOutCount <= 0)
                        {
                            RMS_UI.Program.LogDebugText(" Not Successful 1 ");
                            return false;
                        }
                        else       continue;
         
                    }
                    // Read puts up to count bytes at the start of readbytes, and bytesRead tells
                    // how many arrived before they are appended at position. Example: 4 expected
                    // bytes arriving as 3 then 1 move position 0, 3, 4 and count 4, 1, 0.
                    if (ftdi.Read(readbytes, (UInt32)count, ref bytesRead) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        RMS_UI.Program.LogDebugText(" Reset Port ");
                        // Something bad happened and we gotta stop!
                        ftdi.ResetPort();
                        return false;
                    }
                    Buffer.BlockCopy(readbytes, 0, returnBytes, position, (Int32)bytesRead);
                    count -= (int)bytesRead;
                    position += (int)bytesRead;
                    receivedDataEvent.Reset();
                }

                result = true;
                // Compares the echo with the sent payload byte by byte; one mismatch turns the
                // reply into NAK.
                for (int i = 0; i < outbytes.Length; i++)
                {
                    if (returnBytes[i] != outbytes[i])
                    {
                        result = false;
                        RMS_UI.Program.LogDebugText(" Bufferout Failed ");
                        break;
                    }
                }


                outbytes[0] = result ? ACK : NAK;
                ftdi.Write(outbytes, 1, ref bytesWritten);


                return result;
			}
		}

		/// <summary>
		/// Sends the int as the four bytes BitConverter yields, which are little-endian on common
		/// platforms: 1000 becomes 232, 3, 0, 0.
		/// </summary>
		internal bool VerifyCommand(byte command, int data)
		{
			byte[] datBytesOut = BitConverter.GetBytes(data);
			return VerifyCommand(command, datBytesOut);
		}

        public enum RMSConnection { Ready, Busy, USBLost, RMSHeadLost}

        /// <summary>
        /// Polls the device once. With the link down it tries Connect, sleeps 60 ms and reports
        /// USBLost. Otherwise it does a CMDReady handshake and reads one status byte. A failed
        /// handshake, a missing byte or an unknown value all report Busy, so callers keep polling.
        /// </summary>
        public RMSConnection Ready()
        {

            if (!IsConnected)
            {
                RMS_UI.Program.LogDebugLine("  IsConnected false  ");
                Connect(Channel);
                System.Threading.Thread.Sleep(60);
                return RMSConnection.USBLost;
            }


                lock (ftdiLock)
                {
                if (VerifySingleCommand(CMDReady))
                {
                    uint bytesRead = 0;
                    var readbytes = new byte[1];// set up array to store read data
                    // This read relies on the driver's 1000 ms read timeout and leaves bytesRead
                    // at 0 if nothing arrives.
                    ftdi.Read(readbytes, 1, ref bytesRead);
                    if (bytesRead == 1)
                    {
                        switch (readbytes[0])
                        {
                            case statusReady: return RMSConnection.Ready;
                            case statusBusy: return RMSConnection.Busy;
                            case statusNoRMSHead: return RMSConnection.RMSHeadLost;
                            default: break;

                        }
                    }
                }
                }
            
            
            return RMSConnection.Busy;
        }

        /// <summary>
        /// Blocks while the crawler reports Busy, polling RMScrawler.Ready every 50 ms whichever
        /// instance this is called on. It returns USBLost when the availability flags are clear,
        /// and Busy if this instance's link drops. It returns RMSHeadLost after power-cycling the
        /// box, or Busy after power-cycling and reconnecting once the countdown runs out.
        /// </summary>
        public RMSConnection WaitReady()
        {
            if (!RMS_UI.Common.RMS_Available)
                return RMSConnection.USBLost;
            if (!RMS_UI.Common.UT_Clock_Available)
                return RMSConnection.USBLost;

            RMSConnection ready = RMSConnection.Busy;
           
            // Example: starting at 100 and decrementing after each Busy poll, the check below
            // first sees 0 on the 101st poll. So at least about 5 s of sleeps pass before the
            // power cycle.
            ReconnectCount = 100;

            while (ready == RMSConnection.Busy)
            {
               if(!IsConnected)
                   break;
                ready = RMS_UI.CommonDevices.RMScrawler.Ready();
               System.Threading.Thread.Sleep(50);
              
                if(ready == RMSConnection.RMSHeadLost)
                {
                    RMS_UI.CommonDevices.RMSbox.CyclePower();
                    RMS_UI.Program.LogDebugLine("RMSHeadLost");
                    RMS_UI.Common.DoScan = false;
                    break;
                }
                if (ReconnectCount <= 0)
                {
                    RMS_UI.CommonDevices.RMSbox.CyclePower();
                    RMS_UI.Program.LogDebugLine("WaitReady Reconnect");
                   
                    Connect(Channel);
                    ReconnectCount=20;
                    RMS_UI.Common.DoScan = false;
                    break;
                }
                ReconnectCount--;
                
            }
            return ready;
        }

		/// <summary>
		/// Calls Ready in a loop without sleeping until it returns something other than Busy, or
		/// returns false once timeout milliseconds have passed. Ready is then queried once more,
		/// and only USBLost gives false, so RMSHeadLost returns true.
		/// </summary>
		public bool WaitReady(int timeout)
		{
			DateTime start = DateTime.Now;
            while (Ready() == RMSConnection.Busy)
			{

				if ((DateTime.Now - start).TotalMilliseconds > timeout)
				{
					return false;
				}
			}
		    if (Ready() == RMSConnection.USBLost)
		        return false;
			return true;
		}


		/// <summary>
		/// Handshakes a command, then reads four reply bytes and decodes them as an int. data is -1
		/// whenever the method returns false, including before any Connect, when ftdi or the event
		/// is null.
		/// </summary>
		public bool ReadInt(byte command, out int data)
		{
			lock (ftdiLock)
			{
				data = -1;
				if (ftdi == null)
				{
					return false;
				}

				if (receivedDataEvent == null)
				{
					return false;
				}
				receivedDataEvent.Reset();
				if (VerifySingleCommand(command))
				{
					var returnBytes = new Byte[4];
					var readbytes = new Byte[4];

					var count = 4;
					var position = 0;
					UInt32 bytesRead = 0;

                    // Up to four 200 ms waits may time out in total. No Reset is needed after each
                    // read, because the AutoResetEvent clears itself when a WaitOne succeeds.
                    int cnt = 4;
					while (count > 0)
					{
					    if (!receivedDataEvent.WaitOne(200 ))
					    {
					        cnt--;
					        if (cnt <= 0) return false;
					        continue;
					    }
                        
						if (ftdi.Read(readbytes, (UInt32)count, ref bytesRead) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK) 
						{
							return false;
						}
						Buffer.BlockCopy(readbytes, 0, returnBytes, position, (Int32)bytesRead);
						count -= (int)bytesRead;
						position += (int)bytesRead;
					}

					// Example: reply bytes 44, 1, 0, 0 give 300 on a little-endian machine.
					data =  BitConverter.ToInt32(returnBytes, 0);
					return true;
				}
				return false;
			}
		}

        /// <summary>
        /// Sends value as four bytes through WriteData, so it gets the full echo check.
        /// </summary>
        public bool WriteInt(byte command, int value)
        {
            byte[] datBytesOut = System.BitConverter.GetBytes(value);
            return WriteData(command,  datBytesOut);
        }

		/// <summary>
		/// Handshakes the command, writes the whole payload and reads back the same number of
		/// bytes. It sends ACK only when every byte matches. A mismatch returns false without
		/// sending NAK, and the ACK is written through bytesOut, replacing the caller's first byte.
		/// </summary>
		public bool WriteData(byte command, byte[] bytesOut)
		{
			lock (ftdiLock)
			{
                if (VerifySingleCommandInner(command))
                {
                    var returnBytes = new Byte[bytesOut.Length];

                    UInt32 bytesWritten = 0;
                    UInt32 bytesRead = 0;
                    bool success = false;
                    receivedDataEvent.Reset();
                    if (ftdi.Write(bytesOut, bytesOut.Length, ref bytesWritten) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK || bytesWritten != bytesOut.Length)
                    {
                        return false;
                    }
                    // Gives the device time to echo before waiting: 2 ms, plus 15 ms for payloads
                    // over 10 bytes, so a 19-byte scanline waits 17 ms.
                    System.Threading.Thread.Sleep(2);
                    if (bytesOut.Length > 10)
                        System.Threading.Thread.Sleep(15);
                    var readbytes = new Byte[bytesOut.Length];
                    var count = bytesOut.Length;
                    var position = 0;
                    // Four 200 ms timeouts in total end the echo read with false.
                    int timeOutCount =4;
                    while (count > 0)
                    {
                        success = receivedDataEvent.WaitOne(200);
                        if (!success)
                        {
                            timeOutCount --;
                            if (timeOutCount <= 0)
                                return false ;
                            continue;
                        }


                        if (ftdi.Read(readbytes, (UInt32)count, ref bytesRead) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                        {
                            return false;
                        }
                        Buffer.BlockCopy(readbytes, 0, returnBytes, position, (Int32)bytesRead);
                        count -= (int)bytesRead;
                        position += (int)bytesRead;
                        receivedDataEvent.Reset();
                    }

                    success = true;
                    for (int i = 0; i < returnBytes.Length; i++)
                    {
                        if (bytesOut[i] != returnBytes[i])
                        {
                            return false;

                        }
                    }

                    bytesOut[0] = success ? ACK : NAK;
                    ftdi.Write(bytesOut, 1, ref bytesWritten);

                    return success;
                }
                return false;
			}
            
		}
        /// <summary>
        /// Handshakes the command and writes the payload without reading an echo or sending ACK, so
        /// the caller's array is left as it was. Returns true once every byte has been written.
        /// </summary>
        public bool WriteData_DontVerify(byte command, byte[] bytesOut)
        {
            lock (ftdiLock)
            {
                if (VerifySingleCommandInner(command))
                {
                    var returnBytes = new Byte[bytesOut.Length];

                    UInt32 bytesWritten = 0;

                    receivedDataEvent.Reset();
                    if (ftdi.Write(bytesOut, bytesOut.Length, ref bytesWritten) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK || bytesWritten != bytesOut.Length)
                    {
                        return false;
                    }

                    
                  
                    return true;
                }
                return false;
            }
        }
		#endregion

		#region Functions that the FTDI driver defines


        /// <summary>
        /// Both read a device value through ReadInt; on failure the out value is -1.
        /// </summary>
        public bool GetSerial(out int serial)
        {
            return ReadInt(CMDSerial, out serial);
        }

        public bool GetVersion(out int version)
        {
            return ReadInt(CMDVersion, out version);
        }
		#endregion

		#region Perform conversions

		/// <summary>
		/// Truncates toward zero. For example, 2.5 mm at 40 pulses per mm gives 100, and 0.99 mm at
		/// 1 pulse per mm gives 0.
		/// </summary>
		public int ConvertNumberOfMMtoPulses(double numberOfMM)
		{
		    return (int)(numberOfMM *RMS_UI.Common.MotorPulsesPerMM);
		}
		#endregion
    }
}
