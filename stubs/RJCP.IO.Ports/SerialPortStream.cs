// Stand-in for RJCP.IO.Ports.SerialPortStream: opens the device path it is given (a UART or a
// pseudo-terminal) as a file and reads and writes it unbuffered. The line settings are kept but not
// applied: the device at the path is expected to be in raw mode already (the MCU stand-in sets its
// pseudo-terminal so). Mono's System.IO.Ports.SerialPort cannot open a pseudo-terminal.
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
        private FileStream m_stream;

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
            get { return m_stream != null; }
        }

        public void Open()
        {
            if (m_stream != null)
            {
                throw new InvalidOperationException("Port already open");
            }
            m_stream = new FileStream(m_port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }

        public void Close()
        {
            m_stream?.Dispose();
            m_stream = null;
        }

        /// <summary>
        /// Blocks until a byte arrives; -1 at the end of the stream.
        /// </summary>
        public int ReadByte()
        {
            return Port.ReadByte();
        }

        /// <summary>
        /// Blocks until at least one byte arrives.
        /// </summary>
        public int Read(byte[] _buffer, int _offset, int _count)
        {
            return Port.Read(_buffer, _offset, _count);
        }

        public void Write(byte[] _buffer, int _offset, int _count)
        {
            Port.Write(_buffer, _offset, _count);
            Port.Flush();
        }

        private FileStream Port
        {
            get
            {
                if (m_stream == null)
                {
                    throw new InvalidOperationException("Port not open");
                }
                return m_stream;
            }
        }
    }
}
