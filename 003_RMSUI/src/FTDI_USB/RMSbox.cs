/*
 * Controls the box unit on channel "B" through the shared handshake in RMSbase. The constructor
 * connects at once, and each operation is a single command exchanging one int.
 */
namespace FTDI_USB
{
  /// <summary>
  /// Summary description for RMSbox.
  /// </summary>
  public class RMSBox : RMSbase
  {
    #region Routine variables
    private const byte CMDCyclePower = 97;
    private const byte CMDIsCan = 99;
    private const byte CMDAlignment_Write = 88;
    private const byte CMDAlignment_Read = 89;
    #endregion

    #region  Perform a test to see if the device is physically connected

    public RMSBox()
    {
      Reconnect();
    }
		 
    public void Reconnect()
    {
      Channel = "B";
      Connect(Channel);
    }
    #endregion
    #region Send commands and data to and from the hardware device.
    public bool CyclePower()
    {
			bool Ret;
			Ret = WriteInt(CMDCyclePower, 0);
			// Blocks for 500 ms after the command, whether or not it succeeded.
			System.Threading.Thread.Sleep(500);
			return Ret;
		}

		public bool SetAlignment(int Alignment_encoderSteps)
		{
			return WriteInt(CMDAlignment_Write, Alignment_encoderSteps);
		}

		/// <summary>
		/// Returns -1 when the read fails, because ReadInt sets that before trying.
		/// </summary>
		public int ReadAlignment()
		{
			int Data;
			ReadInt(CMDAlignment_Read, out Data);
			return Data;
		}

    public bool IsCan()
		{
			int data;
			if (ReadInt(CMDIsCan, out data))
			{
				return data != 0;
			}
			return false;
    }
    #endregion
  }
}
