using System.Collections;

namespace Selrodex.Core
{
    /// <summary>
    /// A column of bits for FragmentedBitArray, kept in a System.Collections.BitArray (which is
    /// sealed, so it is held rather than derived from).
    /// </summary>
    public class FastBitArray
    {
        private readonly BitArray m_Bits;

        public FastBitArray(int _length)
        {
            m_Bits = new BitArray(_length);
        }

        /// <summary>
        /// Bit i is bit (i &amp; 7) of byte i &gt;&gt; 3, the layout CopyTo writes.
        /// </summary>
        public FastBitArray(byte[] _bytes)
        {
            m_Bits = new BitArray(_bytes);
        }

        public int Length
        {
            get { return m_Bits.Length; }
            set { m_Bits.Length = value; }
        }

        public bool this[int _index]
        {
            get { return m_Bits[_index]; }
            set { m_Bits[_index] = value; }
        }

        public void SetAll(bool _value)
        {
            m_Bits.SetAll(_value);
        }

        public void CopyTo(byte[] _array, int _index)
        {
            m_Bits.CopyTo(_array, _index);
        }
    }
}
