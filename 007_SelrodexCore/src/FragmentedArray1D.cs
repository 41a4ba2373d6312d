/*
 * Stores a fixed number of ints split across chunk arrays of 16384 elements each, so no single
 * allocation has to hold the whole range. The constructor sizes every chunk up front through
 * SlaveSize, and the indexer and SetAll split an element index into chunk and offset with SHIFT
 * and MASK. Save writes a three-int header followed by the chunks as raw bytes, and Load rebuilds
 * the same chunk layout from them.
 */
using System;
using System.IO;

namespace Selrodex.Core
{
    public class FragmentedArray1D
    {
        // 2^14 = 16384.
        public const int MASK = 16383;
        public const int MASKSIZE = 16384;
        public const int SHIFT = 14;

        private int m_size;
        private int m_Dim1;
        private int m_Dim2;
        public int[][] m_Array;
 
        public FragmentedArray1D(int _size)
        {
            m_size = _size;
            // For a size of 40000 this gives 3 chunks, the last holding 7232 elements (40000 - 2 *
            // 16384). A size that is an exact multiple, such as 32768, gives a last chunk of
            // length 0.
            m_Dim1 = (m_size >> SHIFT) + 1;
            m_Dim2 = m_size % MASKSIZE;

            m_Array = new int[m_Dim1][];
            for (int c = 0; c < m_Dim1; c++)
            {
                int size = SlaveSize(c);
                m_Array[c] = new int[size];
            }
        }

        protected int SlaveSize(int _currentMaster)
        {
            if (_currentMaster + 1 < m_Dim1)
                return MASKSIZE;
            else
                return m_Dim2;
        }

        public void SetAll(int _value)
        {
            for (int c = 0; c < m_size; c++)
            {                
                m_Array[c >> SHIFT][c & MASK] = _value;
            }
        }

        public int this[int _Index]
        {
            // Index 20000 maps to chunk 20000 >> 14 = 1 and offset 20000 & 16383 = 3616; there is
            // no range check beyond the arrays' own.
            get { return m_Array[_Index >> SHIFT][_Index & MASK]; }
            set { m_Array[_Index >> SHIFT][_Index & MASK] = value; }
        }

        public void Save(BinaryWriter _writer)
        {
            _writer.Write(m_size);
            _writer.Write(m_Dim1);
            _writer.Write(m_Dim2);

            int lengthFull = 65536; // 16384 * 4
            // Only the last chunk is shorter, so it gets its own buffer sized to m_Dim2 ints.
            int lengthLast = m_Dim2 * 4;

            byte[] dataFull = new byte[lengthFull];
            byte[] dataLast = new byte[lengthLast];

            for (int c = 0; c < m_Dim1; c++)
            {
                if (c + 1 < m_Dim1)
                {
                    Buffer.BlockCopy(m_Array[c], 0, dataFull, 0, lengthFull);
                    _writer.Write(dataFull);
                }
                else
                {
                    Buffer.BlockCopy(m_Array[c], 0, dataLast, 0, lengthLast);
                    _writer.Write(dataLast);
                }
            }
        }

        public static FragmentedArray1D Load(BinaryReader _reader)
        {
            int size    = _reader.ReadInt32();
            int dim1    = _reader.ReadInt32();
            int dim2    = _reader.ReadInt32();

            // The constructor recomputes the chunk layout from size alone, while the stored dim1
            // and dim2 only decide how many bytes are read, so both must agree with that layout.
            FragmentedArray1D returnValue = new FragmentedArray1D(size);

            int lengthFull = 65536;  // 16384 * 4
            int lengthLast = dim2 * 4;

            for (int c = 0; c < dim1; c++)
            {
                if (c + 1 < dim1)
                {
                    byte[] data = _reader.ReadBytes(lengthFull);
                    Buffer.BlockCopy(data, 0, returnValue.m_Array[c], 0, lengthFull);
                }
                else
                {
                    byte[] data = _reader.ReadBytes(lengthLast);
                    Buffer.BlockCopy(data, 0, returnValue.m_Array[c], 0, lengthLast);
                }
            }

            return returnValue;
        }
    }
}
