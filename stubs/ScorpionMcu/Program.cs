// Stand-in for the crawler's motor controller (MCU), run as a device program: links the port
// path (default /dev/ttyO4, where the robot opens it) to a pseudo-terminal, prints each host frame
// and answers it (McuStandIn.cs). A "detach" line on the standard input sends a detach frame;
// "quit" or Ctrl+C ends it.
using System;
using System.Linq;
using System.Threading;

namespace ScorpionMcu
{
    public static class Program
    {
        public static int Main(string[] _args)
        {
            string port = _args.Length > 0 ? _args[0] : "/dev/ttyO4";
            var stop = new ManualResetEvent(false);
            using (var mcu = new McuStandIn(port, TimeSpan.Zero))
            {
                mcu.FrameReceived += _words =>
                {
                    int used = Array.FindLastIndex(_words, _w => _w != 0) + 1;
                    Console.WriteLine("host 0x{0:X2}: {1}", _words[0], string.Join(" ", _words.Skip(1).Take(Math.Max(0, used - 1))));
                };
                Console.CancelKeyPress += (_sender, _e) => { _e.Cancel = true; stop.Set(); };
                new Thread(() =>
                {
                    string line;
                    while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                    {
                        if (line.Trim() == "detach")
                        {
                            mcu.SendDetach();
                            Console.WriteLine("sent detach");
                        }
                    }
                    if (line != null)
                    {
                        stop.Set();
                    }
                }) { IsBackground = true }.Start();
                Console.WriteLine("MCU stand-in on {0} -> {1}", port, mcu.SlavePath);
                stop.WaitOne();
            }
            return 0;
        }
    }
}
