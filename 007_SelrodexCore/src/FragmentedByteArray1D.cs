using System;

namespace Selrodex.Core
{
    /// <summary>
    /// Stores _size bytes as chunks of 65536 so no single allocation grows with the total size;
    /// position p lives in chunk p &gt;&gt; 16 at slot p &amp; 65535.
    /// </summary>
    public class FragmentedByteArray1D
    {
        // 2^16 = 65536.
        public const int MASK = 65535;
        public const int MASKSIZE = 65536;
        public const int SHIFT = 16;

        private int m_size;
        public byte[][] ByteArray;

        public FragmentedByteArray1D(int _size)
        {
            m_size = _size;
            // As in FragmentedArray1D: one more chunk than the full ones, the last one holding the
            // remainder.
            int dim1 = (m_size >> SHIFT) + 1;
            ByteArray = new byte[dim1][];
            for (int c = 0; c < dim1; c++)
            {
                ByteArray[c] = new byte[c + 1 < dim1 ? MASKSIZE : m_size & MASK];
            }
        }

        public int Length
        {
            get { return m_size; }
        }

        /// <summary>
        /// Reads the eight bytes at _pos as a little-endian Int64, across a chunk border if need be.
        /// </summary>
        public long ReadInt64(int _pos)
        {
            long value = 0;
            for (int c = 7; c >= 0; c--)
            {
                value = (value << 8) | ByteArray[(_pos + c) >> SHIFT][(_pos + c) & MASK];
            }
            return value;
        }

        /// <summary>
        /// Writes _value at _pos as eight little-endian bytes.
        /// </summary>
        public void Write(long _value, int _pos)
        {
            for (int c = 0; c < 8; c++)
            {
                ByteArray[(_pos + c) >> SHIFT][(_pos + c) & MASK] = (byte)(_value >> (8 * c));
            }
        }
    }
}
