/*
 * Runs the external smartbat command with -j, reads its whole standard output, waits for it to
 * exit and deserializes the text as JSON into an SBSBatteryState. Any failure, including a missing
 * command, yields null.
 */
using Newtonsoft.Json;
using System.Diagnostics;

namespace Milabex.Devices.Scorpion.Battery
{
	public static class BatteryHelper
	{
		public static SBSBatteryState GetBatteryState()
		{
			ProcessStartInfo info = new ProcessStartInfo
			{
				FileName = "smartbat",
				Arguments = "-j",
				CreateNoWindow = true,
				RedirectStandardOutput = true,
				UseShellExecute = false
			};
			Process process = new Process
			{
				StartInfo = info
			};

			string stdOutput = string.Empty;

			try
			{				
				using (process)
				{
					process.Start();
					// Output is read to the end before WaitForExit, so a full pipe buffer cannot
					// stall the child while the parent waits.
					stdOutput = process.StandardOutput.ReadToEnd();
					process.WaitForExit();
					return JsonConvert.DeserializeObject<SBSBatteryState>(stdOutput);
				}
			}
			catch
			{
				return null;
			}			
		}
	}
}
