/*
 * Runs a simple SNTP exchange over UDP. SNTPClient resolves a host to its first DNS address, opens
 * a UdpClient to it on port 123, and sends a 48-byte request carrying a header byte and a transmit
 * timestamp. It then polls the socket until a full reply arrives or WaitTimeout runs out. The
 * reply bytes, or null on timeout or socket error, are wrapped in an SNTPResponse, which stamps
 * the arrival time and decodes header fields and the four timestamps on demand. Calls run in
 * order: Connect, then RequestResponse as often as needed, then Disconnect or Dispose.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;

namespace Selrodex.Core
{
    /*
     
    Class to build a simple sntp client that send a requests to sntp server and gets the response. 

    To use this class:
     
    using (SNTPClient client = new SNTPClient() )
    {
        client.Connect();
        if( client.IsConnected )
        {
            Console.WriteLine( client.RequestResponse().ToString() );
        }
    }
     
    */

    public class SNTPClient : IDisposable
    {
        /// <summary>
        /// Host used by the parameterless constructor; it is only resolved when Connect runs.
        /// </summary>
        public const string DefaultHost = "0.pool.ntp.org";
        public SNTPClient()
        {
            // The two shorter constructors use a 500 ms wait, which the 100 ms polling in
            // RequestResponse turns into at most five sleeps.
            Initialize(DefaultHost, new TimeSpan(0, 0, 0, 0, 500));
        }
        public SNTPClient(string _host)
        {
            Initialize(_host, new TimeSpan(0, 0, 0, 0, 500));
        }

        public SNTPClient(string _host, TimeSpan _waitTimeout)
        {
            Initialize(_host, _waitTimeout);
        }

        /// <summary>
        /// Finalizer path: Dispose(false) still calls Disconnect, so a client that was never
        /// disposed closes its UdpClient when collected.
        /// </summary>
        ~SNTPClient()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns false rather than throwing when no network is available or a SocketException
        /// occurs, and throws when a UdpClient already exists, so callers must Disconnect before
        /// connecting again.
        /// </summary>
        public bool Connect()
        {
            if (m_UdpClient != null)
            {
                throw new InvalidOperationException("Object already connected");
            }

            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return false;
            }
            
            try
            {
                //DNS resolution. Get the NTP host IP address
                IPHostEntry serverIP = Dns.GetHostEntry(m_TimeServer);
                //Creating an endpoint for using in the udpClient
                m_HostEndPoint = new IPEndPoint(serverIP.AddressList[0], 123);
                //Creating udpClient object and connect it with server IP
                m_UdpClient = new UdpClient();
                // For UDP this only fixes the default remote endpoint so Send needs no address; no
                // packet is exchanged, so a true result does not show that the server answers.
                m_UdpClient.Connect(m_HostEndPoint);

                return true;
            }
            catch (SocketException)
            {
                // Leaves the client in the not-connected state, so IsConnected reports false and
                // Connect may be tried again.
                m_UdpClient = null;
                return false;
            }
        }

        /// <summary>
        /// Clears the endpoint and closes the socket; once m_UdpClient is null, repeated calls,
        /// including the one from Dispose, do nothing more.
        /// </summary>
        public void Disconnect()
        {
            m_HostEndPoint = null;

            if (m_UdpClient != null)
            {
                m_UdpClient.Close();
                m_UdpClient = null;
            }
        }

        /// <summary>
        /// Blocks the calling thread for up to WaitTimeout. A missing reply or a socket error
        /// yields a response whose IsValid is false instead of an exception, while a client that is
        /// not connected gets InvalidOperationException.
        /// </summary>
        public SNTPResponse RequestResponse()
        {
            if (!IsConnected)
            {
                throw new InvalidOperationException("Client not connected");
            }

            try
            {
                //Only needed values are Transmite timestamp and the leap indicator, Version number and Mode
                DateTime TxTimestamp = DateTime.UtcNow;
                // The request starts as a zeroed 48-byte buffer; only byte 0 and the transmit
                // field at offset 40 are set, and the server returns that transmit value as the
                // reply's originate timestamp.
                byte[] message = new byte[SNTPResponse.SNTPMessageLength];

                message[0] = 0x1B; //00.011.011  | LI = 0, Version = 3, Mode = 3 (client)

                SNTPResponse.SetDate(message, SNTPResponse.OffsetTransmitTimestamp, TxTimestamp);

                //Send message
                m_UdpClient.Send(message, message.Length);

                //wait on answer
                //Blocks until we receive request's response.
                TimeSpan remainingTimeout = WaitTimeout;
                // Polls every 100 ms instead of blocking in Receive, so the wait is bounded. With
                // WaitTimeout at 500 ms the remaining time goes 500, 400, 300, 200, 100, 0, so
                // there are at most five sleeps, and the loop stops early once 48 bytes are
                // buffered.
                var sleepTimeout = new TimeSpan(0, 0, 0, 0, 100);
                while (m_UdpClient.Client.Available < SNTPResponse.SNTPMessageLength &&
                    remainingTimeout.TotalMilliseconds > 0)
                {
                    Thread.Sleep(sleepTimeout);
                    remainingTimeout -= sleepTimeout;
                }

                // if we are not timed out
                if (remainingTimeout.TotalMilliseconds > 0)
                {
                    //Get response
                    return new SNTPResponse(m_UdpClient.Receive(ref m_HostEndPoint));
                }
                else
                {
                    // Timeout case: a response built on null still gets a DestinationTimestamp,
                    // but its IsValid is false.
                    return new SNTPResponse(null);
                }
            }
            catch (SocketException)
            {
                // A socket error drops the client reference, so IsConnected becomes false and the
                // next RequestResponse throws until Connect runs again.
                m_UdpClient = null;
                return new SNTPResponse(null);
            }
        }

        public TimeSpan WaitTimeout { get; set; }
        public bool IsConnected => m_UdpClient != null;

        #region Helper methods
        /// <summary>
        /// Suppressing finalization after Dispose(true) keeps the finalizer from running Disconnect
        /// a second time.
        /// </summary>
        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);           
        }

        //Inits different variables
        void Initialize(string _host, TimeSpan _waitTimeout)
        {
            WaitTimeout = _waitTimeout;
            m_TimeServer = _host;
        }
        #endregion

        #region Internal types defintion

        /// <summary>
        /// Disconnect runs whether this is reached from Dispose or from the finalizer; the
        /// _disposing branch holds no extra cleanup.
        /// </summary>
        protected virtual void Dispose(bool _disposing)
        {
            Disconnect();

            if (_disposing)
            {
                //Free other state (managed objects).
            }
        }

        #endregion

        #region privates

        //Time server that will be used
        private string m_TimeServer;

        //Udp client
        private UdpClient m_UdpClient;

        //server endpoint
        private IPEndPoint m_HostEndPoint;

        #endregion
    }

    /// <summary>
    /// Wraps one received SNTP packet, or null, and decodes each field from the raw bytes every
    /// time a property is read; only TransmitTimestamp and DestinationTimestamp can be written.
    /// </summary>
    public class SNTPResponse
    {
        #region Constants

        public const byte SNTPMessageLength = 48;

        /// <summary>
        /// Byte offsets inside the 48-byte message. Each timestamp is eight bytes long, so 16, 24,
        /// 32 and 40 follow one another, and the transmit field ends exactly at byte 48.
        /// </summary>
        public const byte OffsetReferenceID = 12;
        public const byte OffSetReferenceTimestamp = 16;
        public const byte OffsetOriginateTimestamp = 24;
        public const byte OffsetReceiveTimestamp = 32;
        public const byte OffsetTransmitTimestamp = 40;

        #endregion

        /// <summary>
        /// DestinationTimestamp is taken here, so building the response right after Receive makes
        /// it the arrival time that RoundTripDelay and LocalClockOffset use.
        /// </summary>
        public SNTPResponse(byte[] _message)
        {
            m_RxMessage = _message;

            DestinationTimestamp = DateTime.UtcNow;
        }

        /// <summary>
        /// The other decoding properties index m_RxMessage directly and throw for a null or short
        /// message, so check IsValid first. A reply counts as valid only if byte 0 decodes to
        /// server mode.
        /// </summary>
        public bool IsValid => ( m_RxMessage != null && m_RxMessage.Length >= SNTPMessageLength) &&
       ( CurrentMode == Mode.Server );

        #region "Response properties"
        public LeapIndicator CurrentLeapIndicator 
        {
            get 
            {
                // Isolate the two most significant bits.
                byte val = (byte)(m_RxMessage[0] >> 6);
                // Shifting right by six leaves a value from 0 to 3, so the default case covers
                // only 3.
                switch (val)
                {
                    case 0:
                        return LeapIndicator.NoWarning;

                    case 1:
                        return LeapIndicator.LastMinute61;
                        
                    case 2:
                        return LeapIndicator.LastMinute59;
                        
                    default:
                        return LeapIndicator.Alarm;
                }
            } 
        }
        
        /// <summary>
        /// Example: the request byte 0x1B masked with 0x38 gives 0x18, which shifted by three gives
        /// 3.
        /// </summary>
        public byte VersionNumber 
        {
            get 
            {
                // Isolate bits 3 - 5
                return (byte)((m_RxMessage[0] & 0x38) >> 3);

            }
        }

        /// <summary>
        /// The switch maps wire values to enum members, so the members' declaration order does not
        /// affect decoding, and 0, 6 and 7 fall to Unknown. Example: a byte 0x1C masked with 7
        /// gives 4, which is Server.
        /// </summary>
        public Mode CurrentMode 
        {
            get 
            {
                // Isolate bits last three bits
                byte val = (byte)(m_RxMessage[0] & 0x7);
                switch (val)
                {
                    case 1:
                        return Mode.SymmetricActive;
                    case 2:
                        return Mode.SymmetricPassive;
                    case 3:
                        return Mode.Client;
                    case 4:
                        return Mode.Server;
                    case 5:
                        return Mode.Broadcast;
                    default:
                        return Mode.Unknown;
                }
            } 
        }
        
        public Stratum CurrentStratum 
        {
            get 
            {
                // Ranges of byte 1: 0 is unspecified, 1 is primary, 2 through 15 are secondary,
                // and 16 and above are reserved.
                byte val = m_RxMessage[1];
                if (val == 0) 
                {
                    return Stratum.Unspecified;
                }
                else if (val == 1) 
                {
                    return Stratum.PrimaryReference;
                }
                else if ( val <= 15 )
                {
                    return Stratum.SecondaryReference;
                }
                else 
                {
                    return Stratum.Reserved;
                }
            } 
        }

        public uint PollInterval 
        {
            get 
            {
                // The byte is cast to sbyte, so it is read as a signed power of two; a byte of 6
                // gives 2^6 = 64 seconds.
                return (uint)Math.Pow(2, (sbyte)m_RxMessage[2]);
            }
        }

        public double Precision 
        {
            get 
            {
                // Uses the same signed exponent; a byte of 0xEC is -20 as an sbyte, which gives
                // about 9.5e-7 seconds.
                return Math.Pow(2, (sbyte)m_RxMessage[3]);
            }
        }

        public double RootDelay 
        {
            get 
            {
                int temp = 0;
                // Assembles bytes 4 to 7 big-endian and divides by 65536, so the low 16 bits are a
                // fraction of a second, then multiplies by 1000 for milliseconds. Example: 00 01
                // 80 00 gives 98304 / 65536 = 1.5 s, returned as 1500.
                temp = 256 * (256 * (256 * m_RxMessage[4] + m_RxMessage[5]) + m_RxMessage[6]) + m_RxMessage[7];
                return 1000 * (((double)temp) / 0x10000);
            }
        }

        public double RootDispersion 
        {
            get 
            {
                int temp = 0;
                // Uses the same big-endian fixed-point decoding as RootDelay, on bytes 8 to 11.
                temp = 256 * (256 * (256 * m_RxMessage[8] + m_RxMessage[9]) + m_RxMessage[10]) + m_RxMessage[11];
                return 1000 * (((double)temp) / 0x10000);
            }
        }
        
        public string ReferenceID 
        {
            get
            {
                String val = "";
                // The stratum decides the meaning. For secondary servers the version picks an IPv4
                // address with reverse DNS or a timestamp, for stratum 0 or 1 the four bytes are
                // read as characters, and reserved strata give an empty string.
                Stratum stratum = CurrentStratum;
                if ( stratum == Stratum.SecondaryReference)
                {
                    switch (VersionNumber)
                    {
                        case 3: // Version 3, Reference ID is an IPv4 address
                            string address = m_RxMessage[12].ToString() + "." +
                                             m_RxMessage[13].ToString() + "." +
                                             m_RxMessage[14].ToString() + "." +
                                         m_RxMessage[15].ToString();

                            try
                            {
                                // The reverse lookup blocks and can fail; any exception gives N/A
                                // instead of escaping from the getter.
                                IPHostEntry entry = Dns.GetHostEntry(address);
                                val = entry.HostName + " (" + address + ")";
                            }
                            catch (Exception)
                            {
                                // Not always a valid address, e.g. source 127.127.1.0.
                                val = "N/A";
                            }
                            break;
                        case 4: // Version 4, Reference ID is the timestamp of last update
                            // Treats the bytes from offset 12 as an SNTP timestamp and formats the
                            // resulting UTC date.
                            val = ComputeDate(GetMilliSeconds(m_RxMessage, OffsetReferenceID)).ToString();
                            break;
                        default:
                            val = "N/A";
                            break;
                    }
                }
                else if( stratum == Stratum.Unspecified || stratum == Stratum.PrimaryReference)
                {
                    // Each byte becomes one character, such as a short code from a primary
                    // reference; zero bytes stay in the string as NUL characters.
                    val += (char)m_RxMessage[12];
                    val += (char)m_RxMessage[13];
                    val += (char)m_RxMessage[14];
                    val += (char)m_RxMessage[15];

                }
                return val;
            } 
        }

        public DateTime ReferenceTimestamp 
        {
            get 
            {
                // All four timestamp getters decode the eight bytes at their offset into
                // milliseconds since the epoch that ComputeDate adds them to.
                return ComputeDate( GetMilliSeconds( m_RxMessage, OffSetReferenceTimestamp ) );
            } 
        }

        public DateTime OriginateTimestamp 
        {
            get 
            {
                return ComputeDate( GetMilliSeconds( m_RxMessage, OffsetOriginateTimestamp ) );
            } 
        }

        public DateTime ReceiveTimestamp 
        {
            get 
            {
                return ComputeDate( GetMilliSeconds( m_RxMessage, OffsetReceiveTimestamp ) );
            } 
        }

        public DateTime TransmitTimestamp 
        {
            get 
            {
                return ComputeDate( GetMilliSeconds( m_RxMessage, OffsetTransmitTimestamp ) );
            } 
            set 
            {
                // Writes into the received buffer, so it throws for a response built on null.
                SetDate( m_RxMessage, OffsetTransmitTimestamp, value );
            } 
        }

        public DateTime DestinationTimestamp { get; set; }

        public int RoundTripDelay 
        {
            get 
            {
                // Leaves out the server's processing time: (T4 - T1) - (T3 - T2). Example with T1
                // = 0, T2 = 10, T3 = 12 and T4 = 30 ms: 30 - 2 = 28 ms.
                return (int) ( (DestinationTimestamp - OriginateTimestamp) - (TransmitTimestamp - ReceiveTimestamp)).TotalMilliseconds;
            }
        }

        public int LocalClockOffset
        {
            get 
            {
                // Averages the two one-way differences: ((T2 - T1) + (T3 - T4)) / 2. With the same
                // times, (10 + (-18)) / 2 = -4 ms, which means the local clock is 4 ms ahead of
                // the server.
                return (int) ( ( ( ReceiveTimestamp - OriginateTimestamp ) + ( TransmitTimestamp - DestinationTimestamp ) ).TotalMilliseconds / 2 );
            }
        }

        /// <summary>
        /// A useful ToString method
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            //Dump all available information
            String output = "";
            // Reads every decoding property, so it throws when the message is null, and
            // ReferenceID may trigger a DNS lookup.
            output += "CurrentLeapIndicator: " + CurrentLeapIndicator.ToString() + "\r\n";
            output += "VersionNumber: " + VersionNumber.ToString() + "\r\n";
            output += "CurrentMode: " + CurrentMode.ToString() + "\r\n";
            output += "CurrentStratum: " + CurrentStratum.ToString() + "\r\n";
            output += "OriginateTimestamp: " + OriginateTimestamp.ToString("o") + "\r\n";
            output += "ReceiveTimestamp: " + ReceiveTimestamp.ToString("o") + "\r\n";
            output += "TransmitTimestamp: " + TransmitTimestamp.ToString("o") + "\r\n";
            output += "DestinationTimestamp: " + DestinationTimestamp.ToString("o") + "\r\n";
            output += "Precision: " + Precision.ToString() + " s\r\n";
            output += "PollInterval: " + PollInterval.ToString() + " s\r\n";
            output += "ReferenceID: " + ReferenceID.ToString() + "\r\n";
            output += "RootDelay: " + RootDelay.ToString() + " ms\r\n";
            output += "RootDispersion: " + RootDispersion.ToString() + " ms\r\n";
            output += "RoundTripDelay: " + RoundTripDelay.ToString() + " ms\r\n";
            output += "LocalClockOffset: " + LocalClockOffset.ToString() + " ms\r\n";

            output += "\r\n";

            return output;
        }
        #endregion properties

        #region helper methods

        /// <summary>
        /// Compute date, based on the 64 bit time format specified in the RFC
        /// </summary>
        /// <param name="milliseconds"></param>
        /// <returns></returns>
        public static DateTime ComputeDate( ulong milliseconds ) 
        {
            // Fractions below a millisecond were already dropped by GetMilliSeconds; adding the
            // span to a UTC base gives a result whose Kind is Utc.
            TimeSpan timeSpan = TimeSpan.FromMilliseconds( milliseconds );
            return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc ) + timeSpan;
        }

        /// <summary>
        /// Compute the number of ms since January 1, 1900 (UTC) from a SNTP time stamp
        /// </summary>
        /// <param name="_message"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static ulong GetMilliSeconds(byte[] _message, byte offset)
        {
            ulong intpart = 0, fractpart = 0;
            int i; // loop counter

            for (i = 0; i <= 3; i++)
            {
                // Reads big-endian, so each step shifts the total left by one byte. Bytes 0 to 3
                // are whole seconds, and bytes 4 to 7 are a fraction in units of 1/2^32 s.
                intpart = 256 * intpart + _message[offset + i];
            }

            for (i = 4; i <= 7; i++)
            {
                fractpart = 256 * fractpart + _message[offset + i];
            }

            // Example: intpart 2 and fractpart 0x80000000 give 2000 + 2147483648000 / 4294967296 =
            // 2500 ms. fractpart * 1000 stays below 2^42, so the ulong does not overflow.
            return intpart * 1000 + ((fractpart * 1000) / 0x100000000L);
        }

        /// <summary>
        /// Compute a SNTP date from a DateTime
        /// </summary>
        /// <param name="_message"></param>
        /// <param name="offset"></param>
        /// <param name="date"></param>
        public static void SetDate(byte[] _message, byte offset, DateTime date) 
        {
            ulong intpart = 0, fractpart = 0;

            DateTime origin = new DateTime(1900, 1, 1, 0, 0, 0);
            // The ulong cast truncates anything below a whole millisecond.
            ulong milliseconds = (ulong)(date - origin).TotalMilliseconds;

            intpart = milliseconds / 1000;
            // Reverses GetMilliSeconds: 2500 ms gives intpart 2 and fractpart 500 * 2^32 / 1000 =
            // 0x80000000.
            fractpart = ( ( ( milliseconds % 1000 ) * 0x100000000L ) / 1000 );

            ulong temp = intpart;

            for (int i = 3; i >= 0; i--) 
            {
                // Writes from the last byte to the first, so the most significant byte lands at
                // the lowest offset and matches the big-endian reads.
                _message[offset + i] = (byte)(temp % 256);
                temp = temp / 256;
            }

            temp = fractpart;

            for (int i = 7; i >= 4; i--) 
            {
                _message[offset + i] = (byte)(temp % 256);
                temp = temp / 256;
            }
        }

        #endregion

        #region privates

        /// <summary>
        /// Raw reply, or null when no reply was received; every decoding property reads it.
        /// </summary>
        private byte[] m_RxMessage;
        #endregion

        #region Internal types definition

        /// <summary>
        /// Current Leap Indicator
        /// </summary>
        public enum LeapIndicator
        {
            NoWarning,          //0 : No warning
            LastMinute61,       //1 : Last minute has 61 seconds
            LastMinute59,       //2 : Last minute has 59 seconds)
            Alarm               //3 : Alarm condition (clock not synchronized)
        }

        /// <summary>
        /// SNTP Mode
        /// </summary>
        public enum Mode
        {
            SymmetricActive,    //0 : Symmetric active
            SymmetricPassive,   //1 : Symmetric pasive
            Client,             //2 : Client
            Server,             //3 : Server
            Broadcast,          //4 : Broadcast
            Unknown             //5 : Unknown
        }

        /// <summary>
        /// SNTP Stratum
        /// </summary>
        public enum Stratum
        {
            Unspecified,        //0 : unspecified or unavailable
            PrimaryReference,   //1 : primary reference (e.g. radio clock)
            SecondaryReference, //2-15 : secondary reference (via NTP or SNTP)
            Reserved            //16-255 : reserved
        }

        #endregion
    }
}
