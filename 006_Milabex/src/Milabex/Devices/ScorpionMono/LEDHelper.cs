using System;
using System.Diagnostics;

namespace Milabex.Devices.ScorpionMono
{
	public static class LedHelper
	{
		/// <summary>
		/// Control the red/green LED's on or off, and with a blinking or solid state via i2c
		/// </summary>
		/// <param name="_blink"></param>
		/// <param name="_colour"></param>
		public static void SetLedState(LEDMode _blink, LEDColour _colour)
		{
			//
			// Reason this function operates with a process call is because the I2C library does not have
			// the proper permissions/whatever to provide reliable access to the I2C bus. For reads, such as from the 
			// encoder pins on the H-bridge, the library works 100%. But writes dont happen basically every time.
			//

			var command = string.Format("-y -r 3 0x09 0x00 0x{0:X}{1:X}", (int)_blink, (int)_colour);

			ProcessStartInfo executeCmd = new ProcessStartInfo
			{
				FileName = "i2cset",
				Arguments = command,
				CreateNoWindow = true,
				RedirectStandardOutput = true,
				UseShellExecute = false
			};

			Process ourCmdProcess = new Process
			{
				StartInfo = executeCmd
			};

			try
			{
				ourCmdProcess.Start();
				// Reading stdout to the end waits for the process to finish without deadlocking on
				// a full pipe.
				ourCmdProcess.StandardOutput.ReadToEnd();
			}
			catch
			{
				Console.WriteLine("Error running i2cset process.");
			}
		}
	}
}
