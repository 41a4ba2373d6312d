/*
 * Holds a grid of bits as one FastBitArray row of m_sizeY bits per X index, with the rows grouped
 * into chunks of 16384 the same way the fragmented int array groups its elements. The X index is
 * split with SHIFT and MASK to reach a row, and the Y index is passed on to that row. Save writes
 * a four-int header and then every row as a fixed-size byte block. Load reads the header, builds
 * an empty grid of the same size, and replaces each row with one rebuilt from its block.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Selrodex.Core
{
    public class FragmentedBitArray
    {
        // 2^14 = 16384.
        public const int MASK = 16383;
        public const int MASKSIZE = 16384;
        public const int SHIFT = 14;

        private int m_sizeX;
        private int m_sizeY;
        private int m_Dim1;
        private int m_Dim2;
        public FastBitArray[][] m_Array;

        public FragmentedBitArray(int _sizeX, int _sizeY)
        {
            m_sizeX = _sizeX;
            m_sizeY = _sizeY;
            // For sizeX 20000 this gives 2 chunks, of 16384 and 3616 rows, with each row created
            // holding m_sizeY bits.
            m_Dim1 = (m_sizeX >> SHIFT) + 1;
            m_Dim2 = m_sizeX % MASKSIZE;
            m_Array = new FastBitArray[m_Dim1][];
            for (int c = 0; c < m_Dim1; c++)
            {
                int sizeX = SlaveSizeX(c);
                m_Array[c] = new FastBitArray[sizeX];
                for (int c1 = 0; c1 < sizeX; c1++)
                {
                    m_Array[c][c1] = new FastBitArray(m_sizeY);
                }
            }
        }

        protected int SlaveSizeX(int _currentMasterX)
        {
            if (_currentMasterX + 1 < m_Dim1)
                return MASKSIZE;
            else
                return m_Dim2;
        } 
 
        public void SetAll(bool _value)
        {
            for (int c = 0; c < m_sizeX; c++)
            {
                m_Array[c >> SHIFT][c & MASK].SetAll(_value);
            }
        }
        public bool this[int _IndexX, int _IndexY]
        {
            get { return m_Array[_IndexX >> SHIFT][_IndexX & MASK][_IndexY]; }
            set { m_Array[_IndexX >> SHIFT][_IndexX & MASK][_IndexY] = value; }
        }

        public void Save(BinaryWriter _writer)
        {
            _writer.Write(m_sizeX);
            _writer.Write(m_sizeY);
            _writer.Write(m_Dim1);
            _writer.Write(m_Dim2);

            // The block is one byte per 8 bits plus one, so sizeY 100 gives 13 bytes and sizeY 64
            // gives 9. One buffer is reused for every row, and Load must use the same formula to
            // stay aligned with the stream.
            int length      = m_sizeY / 8 + 1;

            byte[] data     = new byte[length];

            for (int c = 0; c < m_Dim1; c++)
            {
                int slaveSize = SlaveSizeX(c );
                for (int c2 = 0; c2 < slaveSize; c2++)
                {
                    m_Array[c][c2].CopyTo(data, 0);
                    _writer.Write(data);
                }
            }
        }

        public static FragmentedBitArray Load(BinaryReader _reader)
        {
            int sizeX    = _reader.ReadInt32();
            int sizeY    = _reader.ReadInt32();
            int dim1    = _reader.ReadInt32();
            int dim2    = _reader.ReadInt32();

            FragmentedBitArray returnValue = new FragmentedBitArray(sizeX, sizeY);

            int length = sizeY / 8 + 1;

            for (int c = 0; c < dim1; c++)
            {
                int slaveSize = returnValue.SlaveSizeX(c);
                for (int c1 = 0; c1 < slaveSize; c1++)
                {
                    byte[] data = _reader.ReadBytes(length);
                    returnValue.m_Array[c][c1] = new FastBitArray(data);
                    // Length is reassigned to sizeY because the byte block can cover more
                    // positions than sizeY bits (13 bytes for 100 bits).
                    returnValue.m_Array[c][c1].Length = sizeY;
                }
            }

            return returnValue;
        }
    }
}
