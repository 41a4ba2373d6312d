// Stand-in for RJCP.IO.Ports.SerialPortStream: opens the device path it is given (a UART or a
// pseudo-terminal) as a file, once for reading and once for writing, as the real class lets one
// thread read while another writes. The line settings are kept but not applied: the device at the
// path is expected to be in raw mode already (the MCU stand-in sets its pseudo-terminal so). Mono's
// System.IO.Ports.SerialPort cannot open a pseudo-terminal.
using System;
using System.IO;

namespace RJCP.IO.Ports
{
    public enum Parity
    {
        None = 0
    }

    public enum StopBits
    {
        One = 0
    }

    public enum Handshake
    {
        None = 0
    }

    public class SerialPortStream
    {
        private readonly string m_port;
        private FileStream m_input, m_output;

        public SerialPortStream(string _port)
        {
            m_port = _port;
        }

        public int BaudRate { get; set; }

        public int DataBits { get; set; }

        public Parity Parity { get; set; }

        public StopBits StopBits { get; set; }

        public Handshake Handshake { get; set; }

        public bool IsOpen
        {
            get { return m_input != null; }
        }

        public void Open()
        {
            if (m_input != null)
            {
                throw new InvalidOperationException("Port already open");
            }
            // A FileStream reads ahead (8 bytes at least, whatever buffer size it is given) and
            // drops what it read ahead on each write, so one shared by the robot's read and write
            // threads loses bytes from the middle of incoming frames.
            m_input = new FileStream(m_port, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            m_output = new FileStream(m_port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        }

        public void Close()
        {
            m_input?.Dispose();
            m_output?.Dispose();
            m_input = m_output = null;
        }

        /// <summary>
        /// Blocks until a byte arrives; -1 at the end of the stream.
        /// </summary>
        public int ReadByte()
        {
            return Opened(m_input).ReadByte();
        }

        /// <summary>
        /// Blocks until at least one byte arrives.
        /// </summary>
        public int Read(byte[] _buffer, int _offset, int _count)
        {
            return Opened(m_input).Read(_buffer, _offset, _count);
        }

        public void Write(byte[] _buffer, int _offset, int _count)
        {
            Opened(m_output).Write(_buffer, _offset, _count);
            m_output.Flush();
        }

        private static FileStream Opened(FileStream _stream)
        {
            if (_stream == null)
            {
                throw new InvalidOperationException("Port not open");
            }
            return _stream;
        }
    }
}
