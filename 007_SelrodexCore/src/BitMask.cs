/*
 * Packs and unpacks a bit field inside an int: Apply shifts a value left by BitOffset and keeps
 * only the Mask bits, and Extract reverses this, so Mask is given already shifted.
 */
using System;

namespace Selrodex.Core
{
    public struct BitMask : IEquatable<BitMask>
    {
        public BitMask(int _mask, int _bitOffset)
        {
            Mask = _mask;
            BitOffset = _bitOffset;
        }

        public int Mask { get; }
        public int BitOffset { get; }
       
        /// <summary>
        /// E.g. mask 0x0F0, offset 4: Apply(0x1F) gives 0xF0 with the excess bit dropped, and
        /// Extract(0x3A5) gives 0xA.
        /// </summary>
        public int Apply(int _value) => (_value << BitOffset) & Mask;
        public int Extract(int _value) => (_value & Mask) >> BitOffset;
        
        public override bool Equals(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(BitMask))
            {
                return false;
            }

            var other = (BitMask)_obj;
            return other.Mask == Mask && other.BitOffset == BitOffset;
        }

        public override int GetHashCode() => Utilities.CombineHashCodes(Mask, BitOffset);

        public bool Equals(BitMask _other) => (_other.Mask == Mask && _other.BitOffset == BitOffset);
    }
}
