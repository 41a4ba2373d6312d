/*
 * Runs the external i2cset tool with the caller's arguments plus a trailing " i", then waits for
 * it to exit. Any exception thrown while starting or waiting is caught and reported on the
 * console.
 */
using System;
using System.Diagnostics;

namespace Milabex.Devices.ScorpionMono
{
    public static class I2CHelper
    {
		/// <summary>
		/// Use for I2C transactions.. which happen all the time
		/// </summary>
		/// <param name="_args"></param>
		public static void RunI2CSet(string _args)
		{
			_args += " i";
			try
			{
				var i2csetCommand = new ProcessStartInfo
				{
					FileName = "i2cset",
					Arguments = _args,
					UseShellExecute = false,
					CreateNoWindow = true
				};
				using (var process = new Process
				{
					StartInfo = i2csetCommand
				})
				{
					process.Start();
					process.WaitForExit();
				}
			}
			catch (Exception)
			{
				Console.WriteLine("Failed to set I2C device parameter");
			}
		}
	}
}
