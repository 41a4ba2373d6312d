// Stand-in for the serial line between the crawler's computer and its motor controller: a
// pseudo-terminal in raw mode whose slave side is linked where the robot opens its port.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace ScorpionMcu
{
    /// <summary>
    /// The master side of a pseudo-terminal (Linux libc). The slave stays open here too, so the line
    /// keeps its raw mode and the master never reads an end while the robot has its port closed.
    /// </summary>
    public sealed class PseudoTerminal : IDisposable
    {
        private const int O_RDWR = 2, O_CREAT = 0x40, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;
        private const int LOCK_EX = 2, LOCK_NB = 4, TCIFLUSH = 0, POLLIN = 1, EAGAIN = 11;

        [DllImport("libc", SetLastError = true)] private static extern int open(string _path, int _flags, int _mode);
        [DllImport("libc", SetLastError = true)] private static extern int close(int _fd);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int _fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int _fd);
        [DllImport("libc", SetLastError = true)] private static extern int ptsname_r(int _fd, byte[] _name, IntPtr _length);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int _fd, byte[] _termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int _fd, int _actions, byte[] _termios);
        [DllImport("libc", SetLastError = true)] private static extern void cfmakeraw(byte[] _termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcflush(int _fd, int _queue);
        [DllImport("libc", SetLastError = true)] private static extern int flock(int _fd, int _operation);
        [DllImport("libc", SetLastError = true)] private static extern int poll(long[] _fds, uint _count, int _timeout);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int _fd, byte[] _buffer, IntPtr _count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int _fd, byte[] _buffer, IntPtr _count);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(string _target, string _link);
        [DllImport("libc", SetLastError = true)] private static extern int readlink(string _link, byte[] _target, IntPtr _length);
        [DllImport("libc", SetLastError = true)] private static extern int unlink(string _path);

        private readonly int m_lock, m_master, m_slave;
        private readonly string m_link, m_slavePath;

        /// <summary>
        /// Waits up to _lockTimeout for another stand-in on the same link to end, then opens the
        /// pseudo-terminal and links _link (a missing path or an old link; never a real device) to it.
        /// </summary>
        public PseudoTerminal(string _link, TimeSpan _lockTimeout)
        {
            m_link = _link;
            m_lock = Check(open(Path.Combine(Path.GetTempPath(), "ScorpionMcu-" + Path.GetFileName(_link) + ".lock"), O_RDWR | O_CREAT, 438), "lock file");
            var deadline = DateTime.UtcNow + _lockTimeout;
            while (flock(m_lock, LOCK_EX | LOCK_NB) != 0)
            {
                if (DateTime.UtcNow > deadline)
                {
                    close(m_lock);
                    throw new IOException(_link + " is held by another stand-in");
                }
                Thread.Sleep(50);
            }
            try
            {
                m_master = Check(open("/dev/ptmx", O_RDWR | O_NOCTTY | O_NONBLOCK, 0), "/dev/ptmx");
                Check(grantpt(m_master), "grantpt");
                Check(unlockpt(m_master), "unlockpt");
                var name = new byte[128];
                Check(ptsname_r(m_master, name, (IntPtr)name.Length), "ptsname");
                m_slavePath = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
                m_slave = Check(open(m_slavePath, O_RDWR | O_NOCTTY, 0), m_slavePath);
                var termios = new byte[256];
                Check(tcgetattr(m_slave, termios), "tcgetattr");
                cfmakeraw(termios);
                Check(tcsetattr(m_slave, 0, termios), "tcsetattr");

                if (File.Exists(_link) && readlink(_link, new byte[1], (IntPtr)1) < 0)
                {
                    throw new IOException(_link + " exists and is not a link");
                }
                unlink(_link);
                Check(symlink(m_slavePath, _link), "symlink " + _link);
            }
            catch
            {
                close(m_lock);
                throw;
            }
        }

        public string SlavePath
        {
            get { return m_slavePath; }
        }

        /// <summary>
        /// Reads what the robot wrote, waiting up to _timeout ms; 0 when nothing came.
        /// </summary>
        public int Read(byte[] _buffer, int _timeout)
        {
            var fds = new long[] { (uint)m_master | ((long)POLLIN << 32) };
            if (poll(fds, 1, _timeout) <= 0)
            {
                return 0;
            }
            return Math.Max(0, (int)read(m_master, _buffer, (IntPtr)_buffer.Length));
        }

        /// <summary>
        /// Writes a frame to the robot; false when the line is full (the robot is not reading).
        /// </summary>
        public bool Write(byte[] _data)
        {
            int done = (int)write(m_master, _data, (IntPtr)_data.Length);
            if (done < 0 && Marshal.GetLastWin32Error() != EAGAIN)
            {
                throw new IOException("write failed: " + Marshal.GetLastWin32Error());
            }
            return done == _data.Length;
        }

        /// <summary>
        /// Drops what the robot has not read yet.
        /// </summary>
        public void DropUnread()
        {
            tcflush(m_slave, TCIFLUSH);
        }

        public void Dispose()
        {
            var target = new byte[128];
            int length = readlink(m_link, target, (IntPtr)target.Length);
            if (length > 0 && Encoding.ASCII.GetString(target, 0, length) == m_slavePath)
            {
                unlink(m_link);
            }
            close(m_slave);
            close(m_master);
            close(m_lock);
        }

        private static int Check(int _result, string _what)
        {
            if (_result < 0)
            {
                throw new IOException(string.Format("{0} failed: errno {1}", _what, Marshal.GetLastWin32Error()));
            }
            return _result;
        }
    }
}
