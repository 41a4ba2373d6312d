using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Milabex.Devices;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using Milabex.Devices.ScorpionMono;
using ScorpionMcu;
using Xunit;

namespace Tests.Robot
{
    /// <summary>
    /// One run of the robot's host program (Scorpion.MonoHost.exe, a copy in a folder of its own)
    /// against a controller played here on 127.0.0.1 and the MCU stand-in on /dev/ttyO4, with the
    /// stand-in commands first on PATH.
    /// </summary>
    public sealed class RobotRun : IDisposable
    {
        /// <summary>
        /// One bound for every wait in the run: accepting, receiving and polling.
        /// </summary>
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(15);

        /// <summary>
        /// Port 0 lets the system pick a free port, read back once the listener has started.
        /// </summary>
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly ProtobufSerializer m_serializer = new ProtobufSerializer();
        /// <summary>
        /// Filled by the reader thread from Accept and drained by Receive; messages taken there and
        /// not matched are gone.
        /// </summary>
        private readonly BlockingCollection<IDeviceMessage> m_messages = new BlockingCollection<IDeviceMessage>();
        private readonly ConcurrentQueue<string> m_output = new ConcurrentQueue<string>();
        private Process m_host;
        private TcpClient m_robot;

        /// <summary>
        /// With a _controllerPort the robot connects to a controller that answers its discovery, else
        /// to one listening there; without, it asks none and takes the one played here. _defaultServer
        /// is written as the settings' DefaultServer.
        /// </summary>
        public RobotRun(string _smartbatCharge = "80", int _controllerPort = 0, string _defaultServer = "127.0.0.1")
        {
            try
            {
                Folder = Path.Combine(Path.GetTempPath(), "robot-" + Guid.NewGuid().ToString("N"));
                HostFolder = Path.Combine(Folder, "host");
                Directory.CreateDirectory(HostFolder);
                CopyHost(HostFolder);

                // Replace matches the exact compact JSON text, so with any other spacing the value
                // stays as copied; the rewritten text is written to Folder, leaving the host
                // folder's copy unchanged.
                var settings = File.ReadAllText(Path.Combine(HostFolder, "robotsettings.ini")).Replace("\"DefaultServer\":\"127.0.0.1\"", "\"DefaultServer\":\"" + _defaultServer + "\"");
                if (_controllerPort == 0)
                {
                    m_listener.Start();
                    // The port is only known after Start, when the listener has been bound.
                    _controllerPort = ((IPEndPoint)m_listener.LocalEndpoint).Port;
                    settings = settings.Replace("\"PossibleServers\":\"127.0.0.1\"", "\"PossibleServers\":\"\"");
                }
                File.WriteAllText(Path.Combine(Folder, "robotsettings.ini"), settings.Replace("\"ServerPort\":18745", "\"ServerPort\":" + _controllerPort));

                Mcu = new McuStandIn("/dev/ttyO4", TimeSpan.FromSeconds(60));

                // The host must find the stand-in reboot before the machine's own.
                string commands = FindUp("stubs/RobotCommands");
                Assert.True(File.Exists(Path.Combine(commands, "reboot")), "stand-in reboot missing");
                var start = new ProcessStartInfo("mono", "\"" + Path.Combine(HostFolder, "Scorpion.MonoHost.exe") + "\"")
                {
                    WorkingDirectory = Folder,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                start.EnvironmentVariables["PATH"] = commands + ":" + Environment.GetEnvironmentVariable("PATH");
                start.EnvironmentVariables["SMARTBAT_CHARGE"] = _smartbatCharge;
                m_host = Process.Start(start);
                // Handlers are attached before BeginOutputReadLine, from which point lines are
                // raised, so none is missed; standard output and error share one queue in arrival
                // order.
                m_host.OutputDataReceived += (_s, _e) => { if (_e.Data != null) m_output.Enqueue(_e.Data); };
                m_host.ErrorDataReceived += (_s, _e) => { if (_e.Data != null) m_output.Enqueue(_e.Data); };
                m_host.BeginOutputReadLine();
                m_host.BeginErrorReadLine();
                // Only a started listener is bound, so with a caller's port no connection is
                // awaited here and Introduction stays null.
                if (m_listener.Server.IsBound)
                {
                    Introduction = Accept();
                }
            }
            catch
            {
                // Dispose copes with fields still null, so a failure partway kills any started
                // host and removes the folder before the exception is rethrown.
                Dispose();
                throw;
            }
        }

        public string Folder { get; private set; }

        public string HostFolder { get; private set; }

        public McuStandIn Mcu { get; private set; }

        public DeviceIntroductionMessage Introduction { get; private set; }

        public IEnumerable<string> Output
        {
            // ToArray takes a snapshot, so enumerating it is not disturbed by lines arriving
            // meanwhile.
            get { return m_output.ToArray(); }
        }

        /// <summary>
        /// Takes the robot's next connection and its introduction, then reads its messages.
        /// </summary>
        public DeviceIntroductionMessage Accept()
        {
            var accept = m_listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(Timeout), "the robot did not connect");
            m_robot = accept.Result;
            // The receive timeout bounds only the read of the introduction; it is then set to 0,
            // no timeout, so the reader thread can wait for messages indefinitely.
            m_robot.ReceiveTimeout = (int)Timeout.TotalMilliseconds;
            var stream = m_robot.GetStream();
            var introduction = (DeviceIntroductionMessage)m_serializer.DeserializeMessage(stream, m_serializer.DeserializeMessageHeader(stream).MessageType);
            m_robot.ReceiveTimeout = 0;
            // Each Accept starts its own reader into the same queue; it ends quietly on the first
            // exception, such as the socket closing at Disconnect or Dispose.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        m_messages.Add(m_serializer.DeserializeMessage(stream, m_serializer.DeserializeMessageHeader(stream).MessageType));
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return introduction;
        }

        /// <summary>
        /// Closes the controller's end of the session.
        /// </summary>
        public void Disconnect()
        {
            m_robot.Close();
        }

        public T Send<T>(T _command) where T : IDeviceCommand
        {
            // A command without an id gets a fresh one, so the returned command can be matched to
            // its response by CommandId.
            if (_command.CommandId == Guid.Empty)
            {
                _command.CommandId = Guid.NewGuid();
            }
            var stream = m_robot.GetStream();
            // The header carries the command type and the command body follows on the same stream.
            m_serializer.SerializeCommandHeader(stream, new DeviceCommandHeader { CommandType = _command.CommandType });
            m_serializer.SerializeCommand(stream, _command);
            return _command;
        }

        /// <summary>
        /// The next message of type T that matches, skipping others.
        /// </summary>
        public T Receive<T>(Func<T, bool> _match = null) where T : class, IDeviceMessage
        {
            var deadline = DateTime.UtcNow + Timeout;
            IDeviceMessage message;
            // Each wait is only the time left to one deadline, so skipped messages cannot stretch
            // the total wait beyond Timeout.
            while (m_messages.TryTake(out message, Remaining(deadline)))
            {
                var found = message as T;
                if (found != null && (_match == null || _match(found)))
                {
                    return found;
                }
            }
            throw new TimeoutException("no " + typeof(T).Name + "; output:\n" + string.Join("\n", Output));
        }

        /// <summary>
        /// The first host frame from index _from on with the given command word.
        /// </summary>
        public short[] Frame(int _command, int _from = 0)
        {
            // Only the first match is returned; later ones are reached by passing a larger _from.
            return Frames(_from, _command, 1)[0];
        }

        /// <summary>
        /// The first _count host frames from index _from on with the given command word.
        /// </summary>
        public List<short[]> Frames(int _from, int _command, int _count)
        {
            return WaitFor(() =>
            {
                // _from indexes all recorded frames, not only those with this command.
                var frames = Mcu.Frames.Skip(_from).Where(_f => _f[0] == _command).Take(_count).ToList();
                // Null until _count matching frames exist, which keeps WaitFor polling.
                return frames.Count == _count ? frames : null;
            }, "MCU frame 0x" + _command.ToString("X2"));
        }

        /// <summary>
        /// The lines of a file in the run's folder once it has at least _count of them.
        /// </summary>
        public string[] Lines(string _file, int _count)
        {
            string path = Path.Combine(Folder, _file);
            return WaitFor(() =>
            {
                // A missing file counts as no lines; every line is returned, which may be more
                // than _count.
                var lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
                return lines.Length >= _count ? lines : null;
            }, _count + " lines in " + _file);
        }

        /// <summary>
        /// Calls _probe at least once and then every 20 ms until it returns non-null, throwing with
        /// the host's output once the deadline has passed.
        /// </summary>
        public T WaitFor<T>(Func<T> _probe, string _what) where T : class
        {
            var deadline = DateTime.UtcNow + Timeout;
            for (T found = _probe(); ; found = _probe())
            {
                if (found != null)
                {
                    return found;
                }
                if (DateTime.UtcNow > deadline)
                {
                    throw new TimeoutException("no " + _what + "; output:\n" + string.Join("\n", Output));
                }
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            try
            {
                // Kill throws InvalidOperationException when the process has already exited; that
                // is ignored so the rest of the cleanup still runs.
                m_host?.Kill();
                m_host?.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            m_robot?.Close();
            m_listener.Stop();
            Mcu?.Dispose();
            try
            {
                // A folder still in use raises IOException, which is ignored so Dispose completes.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }

        private static TimeSpan Remaining(DateTime _deadline)
        {
            var left = _deadline - DateTime.UtcNow;
            // TryTake rejects negative timeouts other than -1 ms, so a passed deadline becomes
            // zero, a single try that does not block.
            return left > TimeSpan.Zero ? left : TimeSpan.Zero;
        }

        /// <summary>
        /// The host program and the assemblies it loads from beside it.
        /// </summary>
        private static void CopyHost(string _target)
        {
            var hostAssembly = typeof(ScorpionMonoDevice).Assembly;
            string source = Path.GetDirectoryName(hostAssembly.Location);
            // Breadth-first from the host's assembly through the assemblies each one references.
            var pending = new Queue<AssemblyName>(new[] { hostAssembly.GetName() });
            var copied = new HashSet<string>();
            while (pending.Count > 0)
            {
                var name = pending.Dequeue().Name;
                // Names with no .exe or .dll beside the host are skipped; the copied set, keyed by
                // name, copies an assembly reached twice, or present as both .exe and .dll, only
                // once.
                foreach (var file in new[] { name + ".exe", name + ".dll" }.Select(_f => Path.Combine(source, _f)).Where(File.Exists))
                {
                    if (copied.Add(name))
                    {
                        File.Copy(file, Path.Combine(_target, Path.GetFileName(file)));
                        if (File.Exists(file + ".config"))
                        {
                            File.Copy(file + ".config", Path.Combine(_target, Path.GetFileName(file) + ".config"));
                        }
                        // LoadFrom loads each copied assembly into the test process to read its
                        // references.
                        foreach (var reference in Assembly.LoadFrom(file).GetReferencedAssemblies())
                        {
                            pending.Enqueue(reference);
                        }
                    }
                }
            }
            // Copied unchanged; the constructor reads this copy to produce the rewritten one in
            // Folder.
            File.Copy(Path.Combine(source, "robotsettings.ini"), Path.Combine(_target, "robotsettings.ini"));
        }

        private static string FindUp(string _relative)
        {
            // Walks from the test's base folder up to the root, so the nearest match wins.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (Directory.Exists(Path.Combine(dir.FullName, _relative)))
                {
                    return Path.Combine(dir.FullName, _relative);
                }
            }
            throw new DirectoryNotFoundException(_relative);
        }
    }
}
