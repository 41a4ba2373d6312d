/*
 * Presents a FragmentedByteArray1D as a System.IO.Stream with a single int read/write position.
 * Reads and writes copy byte by byte through the array's chunk indexing. ReadInt64 and WriteInt64
 * hand the position to the array's own 8-byte helpers and advance it by 8. The stream never grows:
 * SetLength replaces the array with a new one of the given size, and writes past its end are
 * rejected.
 */
using System;

namespace Selrodex.Core
{
    public class FragmentedByteArray1DStream : System.IO.Stream
    {
        public FragmentedByteArray1D FragmentedByteArray;
        int m_CurrentPosition = 0;

        public FragmentedByteArray1DStream(byte[] byteArray)
            : this()
        {
            // SetLength resets the position to 0 and Write leaves it at the end, so callers must
            // seek back to 0 before reading the copied data.
            SetLength(byteArray.Length);
            Write(byteArray, 0, byteArray.Length);
        }

        public FragmentedByteArray1DStream(FragmentedByteArray1D fragByteArray)
            : this()
        {
            FragmentedByteArray = fragByteArray;
        }

        public FragmentedByteArray1DStream() : base()
        {
            FragmentedByteArray = null;
            m_CurrentPosition = 0;
        }

        public override bool CanRead
        {
            // All three capabilities only report whether an array is attached; the default
            // constructor leaves none.
            get { return FragmentedByteArray != null; }
        }

        public override bool CanSeek
        {
            get { return FragmentedByteArray != null; }
        }

        public override bool CanWrite
        {
            get { return FragmentedByteArray != null; }
        }

        public override void Flush()
        {
        }

        public override long Length
        {
            get { return (FragmentedByteArray != null) ? FragmentedByteArray.Length : 0; }
        }

        public override long Position
        {
            get
            {
                return m_CurrentPosition;
            }
            set
            {
                // Position, Seek and SetLength all cast their long values to int, so positions are
                // limited to the int range.
                m_CurrentPosition = (int)value;
            }
        }

        public long ReadInt64()
        {
            long result =  FragmentedByteArray.ReadInt64(m_CurrentPosition);
            m_CurrentPosition += 8;

            return result;
        }

        public void WriteInt64(long value)
        {
            FragmentedByteArray.Write(value, m_CurrentPosition);
            m_CurrentPosition += 8;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int pos = 0;
            int bufferIndex = 0;
            int numRead = 0;
            for (int c = 0; c < count; c++)
            {
                // Stops at the array's end, so a read at or past Length returns 0 and a read near
                // the end returns fewer than count bytes; the position advances only by what was
                // copied.
                if (m_CurrentPosition + c >= FragmentedByteArray.Length)
                    break;
                 bufferIndex = offset + c;
                 pos = m_CurrentPosition + c;
                 buffer[bufferIndex] = FragmentedByteArray.ByteArray[pos >> FragmentedByteArray1D.SHIFT][pos & FragmentedByteArray1D.MASK];
                 numRead++;
            }

            m_CurrentPosition += numRead;
            return numRead;
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            if (origin == System.IO.SeekOrigin.Begin)
                m_CurrentPosition = (int)offset;
            else if (origin == System.IO.SeekOrigin.Current)
                m_CurrentPosition += (int)offset;
            else if (origin == System.IO.SeekOrigin.End)
                m_CurrentPosition = (int)(Length + offset);
            return m_CurrentPosition;
        }

        public override void SetLength(long value)
        {
            int intValue = (int)value;

            m_CurrentPosition = 0;
            // Any existing contents are discarded rather than kept or truncated.
            FragmentedByteArray = null;
            FragmentedByteArray = new FragmentedByteArray1D(intValue);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            int pos = 0;
            int bufferIndex = 0;

            // A write that would pass Length throws ArgumentException and copies nothing; for a
            // 10-byte array at position 8, a 3-byte write throws.
            if (m_CurrentPosition + count > FragmentedByteArray.Length)
            {
                throw new ArgumentException("The Fragmented array doesn't have enough space.");
            }

            for (int c = 0; c < count; c++)
            {
                bufferIndex = offset + c;
                pos = m_CurrentPosition + c;

                FragmentedByteArray.ByteArray[pos >> FragmentedByteArray1D.SHIFT][pos & FragmentedByteArray1D.MASK] = buffer[bufferIndex];
            }

            m_CurrentPosition += count;
        }
    }
}
