using Milabex.Devices;
using Milabex.Devices.ScorpionMono;
using Milabex.Devices.ScorpionMono.RSA;
using Milabex.Devices.Windows;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Scorpion.MonoHost
{
	/// <summary>
	/// The crawler's device host: serves the Scorpion device to the controller named in
	/// robotsettings.ini until it is stopped (Ctrl+C).
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Read from the working directory, as Crawler reads it.
		/// </summary>
		private const string SETTINGS_FILENAME = "robotsettings.ini";

		/// <summary>
		/// No limit: the robot keeps trying until the controller listens.
		/// </summary>
		private const int CONNECT_RETRIES = 0;
		private static readonly TimeSpan CONNECT_RETRY_DELAY = TimeSpan.FromSeconds(1);
		private static readonly TimeSpan DISCOVERY_REPLY_TIMEOUT = TimeSpan.FromSeconds(1);

		public static void Main(string[] _args)
		{
			var robotSettings = RobotSettings.FromDefault();
			if (File.Exists(SETTINGS_FILENAME))
			{
				using (var settingsFileRead = File.OpenRead(SETTINGS_FILENAME))
				{
					robotSettings = RobotSettings.FromStream(settingsFileRead);
				}
			}

			var device = new ScorpionMonoDevice();
			var discoveryClient = new UdpDiscoveryClient(robotSettings.PossibleServers.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries), DISCOVERY_REPLY_TIMEOUT);
			var deviceHost = new DeviceHost(new TcpIpSessionClient(), discoveryClient, device);
			string controller = deviceHost.GetAvailableZENRITIXHosts().Result.FirstOrDefault() ?? string.Format("{0}:{1}", robotSettings.DefaultServer, robotSettings.ServerPort);
			Console.WriteLine("Scorpion host: connecting to {0}", controller);
			deviceHost.Connect(controller, CONNECT_RETRIES, CONNECT_RETRY_DELAY);

			var stopped = new ManualResetEvent(false);
			Console.CancelKeyPress += (_sender, _e) =>
			{
				_e.Cancel = true;
				stopped.Set();
			};
			stopped.WaitOne();

			Console.WriteLine("Scorpion host: stopping");
			deviceHost.Stop();
		}
	}
}
