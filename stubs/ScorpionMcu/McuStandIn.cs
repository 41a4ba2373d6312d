// Stand-in for the crawler's motor controller (MCU): answers the frame protocol of the robot's
// ScorpionMCU class (006 RSA/ScorpionMCU.cs, indices of RSAConstants.cs) on a pseudo-terminal.
// Host frames: FF FE FC FB, 42 little-endian int16 words (word 0 the command), FD FD FD FD.
// Replies: FF FE FC FB, size (words), id, number, total, 2 x size data bytes, FD FD FD FD; a
// 64-word sensor frame (id 0x02) every SensorPeriod from the speeds and the position that the
// commands set, and a detach frame (id 0x05) when SendDetach is called.
using System;
using System.Collections.Generic;
using System.Threading;

namespace ScorpionMcu
{
    public class McuStandIn : IDisposable
    {
        private const int HOST_WORDS = 42, SENSOR_WORDS = 64;
        private static readonly byte[] HEADER = { 0xFF, 0xFE, 0xFC, 0xFB };

        private readonly PseudoTerminal m_line;
        private readonly List<short[]> m_frames = new List<short[]>();
        private readonly object m_lock = new object();
        private readonly Thread m_readThread, m_sendThread;
        private volatile bool m_running = true;
        private DateTime m_lastHostFrame = DateTime.MinValue;
        private short m_leftSpeed, m_rightSpeed, m_theta, m_commandId, m_commandType;
        private int m_x, m_y;

        /// <summary>
        /// Opens the line and links _port to it (waiting up to _lockTimeout for another stand-in on
        /// the same port to end), then starts talking.
        /// </summary>
        public McuStandIn(string _port, TimeSpan _lockTimeout, int _sensorPeriod = 100)
        {
            m_line = new PseudoTerminal(_port, _lockTimeout);
            m_readThread = new Thread(ReadFunction) { IsBackground = true };
            m_sendThread = new Thread(() => SendFunction(_sensorPeriod)) { IsBackground = true };
            m_readThread.Start();
            m_sendThread.Start();
        }

        /// <summary>
        /// Raised on the read thread with the 42 words of each host frame.
        /// </summary>
        public event Action<short[]> FrameReceived;

        public string SlavePath
        {
            get { return m_line.SlavePath; }
        }

        /// <summary>
        /// The host frames received so far, oldest first.
        /// </summary>
        public List<short[]> Frames
        {
            get { lock (m_lock) { return new List<short[]>(m_frames); } }
        }

        public void SendDetach()
        {
            m_line.Write(Frame(0x05, new short[0]));
        }

        /// <summary>
        /// Sends one message of type _id as _total packets, numbered from 1.
        /// </summary>
        public void SendMessage(byte _id, byte _total)
        {
            for (byte number = 1; number <= _total; number++)
            {
                var frame = Frame(_id, new short[1]);
                frame[6] = number;
                frame[7] = _total;
                m_line.Write(frame);
            }
        }

        public void Dispose()
        {
            m_running = false;
            m_readThread.Join(1000);
            m_sendThread.Join(1000);
            m_line.Dispose();
        }

        private void SendFunction(int _period)
        {
            while (m_running)
            {
                // A robot that has not written for a second has its port closed or is waiting for
                // the first frame: it gets no new frame before it has read the last one, so no
                // backlog builds up. (Dropping unread bytes instead cut frames it was reading.)
                if (DateTime.Now - m_lastHostFrame <= TimeSpan.FromSeconds(1) || m_line.Unread == 0)
                {
                    m_line.Write(Frame(0x02, SensorWords()));
                }
                Thread.Sleep(_period);
            }
        }

        /// <summary>
        /// Sensor frame words at the RSAConstants indices.
        /// </summary>
        private short[] SensorWords()
        {
            var words = new short[SENSOR_WORDS];
            lock (m_lock)
            {
                words[4] = words[6] = m_leftSpeed;    // SEN_SPEEDL, SET_SPEEDL
                words[5] = words[7] = m_rightSpeed;   // SEN_SPEEDR, SET_SPEEDR
                words[8] = (short)m_x;                // MODEL_X_LOW, MODEL_X_HIGH (mm x 10)
                words[11] = (short)(m_x >> 16);
                words[9] = (short)m_y;                // MODEL_Y_LOW, MODEL_Y_HIGH
                words[12] = (short)(m_y >> 16);
                words[10] = m_theta;                  // MODEL_THETA (x 100)
                words[16] = m_commandId;              // COMMAND_ID
                words[17] = 100;                      // COMMAND_PERCENTCOMPLETE
                words[18] = m_commandType;            // COMMAND_TYPE
                words[19] = 1;                        // WAITING_FOR_COMMAND
            }
            return words;
        }

        private static byte[] Frame(byte _id, short[] _words)
        {
            var data = new byte[8 + 4 + _words.Length * 2];
            HEADER.CopyTo(data, 0);
            data[4] = (byte)_words.Length;
            data[5] = _id;
            data[6] = 1;
            data[7] = 1;
            Buffer.BlockCopy(_words, 0, data, 8, _words.Length * 2);
            for (int i = data.Length - 4; i < data.Length; i++)
            {
                data[i] = 0xFD;
            }
            return data;
        }

        /// <summary>
        /// Hunts the header byte by byte, then takes 42 words and the trailer.
        /// </summary>
        private void ReadFunction()
        {
            var frame = new byte[HOST_WORDS * 2 + 4];
            var buffer = new byte[256];
            int matched = 0, filled = 0;
            while (m_running)
            {
                int count = m_line.Read(buffer, 100);
                for (int i = 0; i < count; i++)
                {
                    byte b = buffer[i];
                    if (matched < HEADER.Length)
                    {
                        matched = b == HEADER[matched] ? matched + 1 : (b == HEADER[0] ? 1 : 0);
                        continue;
                    }
                    frame[filled++] = b;
                    if (filled == frame.Length)
                    {
                        var words = new short[HOST_WORDS];
                        Buffer.BlockCopy(frame, 0, words, 0, HOST_WORDS * 2);
                        Apply(words);
                        matched = filled = 0;
                    }
                }
            }
        }

        private void Apply(short[] _words)
        {
            lock (m_lock)
            {
                m_lastHostFrame = DateTime.Now;
                m_frames.Add(_words);
                switch (_words[0])
                {
                    case 0x01: // wheel speeds (x 100)
                        m_leftSpeed = _words[2];
                        m_rightSpeed = _words[3];
                        break;
                    case 0x05: // set position: x, y (x 10), theta (x 100)
                        m_x = _words[1];
                        m_y = _words[2];
                        m_theta = _words[3];
                        break;
                    case 0x06: // new command; Move2D (type 1) drives Data1 (x 100) along x, Flag3 1 = backwards
                        m_commandType = _words[1];
                        m_commandId = _words[13];
                        if (_words[1] == 1)
                        {
                            int distance = (ushort)_words[2] | (_words[3] << 16);
                            m_x += (_words[10] == 0 ? 1 : -1) * distance / 10;
                        }
                        break;
                    case 0x08: // emergency stop
                        m_leftSpeed = m_rightSpeed = 0;
                        break;
                }
            }
            FrameReceived?.Invoke(_words);
        }
    }
}
