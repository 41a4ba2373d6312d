namespace Selrodex.Core
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Management;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using System.Windows.Data;
    using System.Xml;
    using System.Xml.Linq;
    using NLog;
    using UnmanagedType = System.Runtime.InteropServices.UnmanagedType;

    /// <summary>
    /// This is the place where all extendible methods will live. Every time a new has sign is defined it should go here!
    /// </summary>
    public static partial class UtilitiesExtension
    {
        /// <summary>
        /// Yields one code point per character, but a surrogate pair counts as one. The extra
        /// increment skips the low surrogate already consumed by ConvertToUtf32. For "a😀" this
        /// yields 0x61 and then 0x1F600. char.ConvertToUtf32 throws on an unpaired surrogate.
        /// </summary>
        public static IEnumerable<int> GetUnicodeCodePoints(this string _text)
        {
            var len = _text.Length;

            for (var i = 0; i < len; i++)
            {
                var ucs4 = char.ConvertToUtf32(_text, i);
                // Only values above 0xFFFF come from a surrogate pair. Those take two chars in the
                // string.
                if (ucs4 > 0xFFFF)

                    i++;
                yield return ucs4;
            }
        }

        /// <summary>
        /// Compares the two values byte by byte over sizeof(T), so padding bytes and bit patterns
        /// count. For double, 0.0 and -0.0 differ, and two NaNs with identical bits are equal.
        /// </summary>
        public static unsafe bool Compare<T>(T* _a, T* _b) where T : unmanaged
        {
            var size = sizeof(T);

            var current1 = (byte*)_a;
            var current2 = (byte*)_b;

            for (var i = 0; i < size; i++)
            {
                if (*current1++ != *current2++)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The value argument is pinned through a GCHandle so its bytes can be walked with a
        /// pointer. Each exit path frees the handle before returning.
        /// </summary>
        public static unsafe bool Compare<T>(T* _a, T _b) where T : unmanaged
        {
            var size = sizeof(T);

            var current1 = (byte*)_a;

            var handle = GCHandle.Alloc(_b, GCHandleType.Pinned);
            var current2 = (byte*)handle.AddrOfPinnedObject().ToPointer();

            for (var i = 0; i < size; i++)
            {
                if (*current1++ != *current2++)
                {
                    handle.Free();
                    return false;
                }
            }

            handle.Free();

            return true;
        }

        /// <summary>
        /// Both arguments are pinned for the loop. The finally block frees both handles whichever
        /// way the loop exits.
        /// </summary>
        public static unsafe bool Compare<T>(T _a, T _b) where T : unmanaged
        {
            var size = sizeof(T);

            var handle1 = GCHandle.Alloc(_a, GCHandleType.Pinned);
            var handle2 = GCHandle.Alloc(_b, GCHandleType.Pinned);

            try
            {
                var current1 = (byte*)handle1.AddrOfPinnedObject().ToPointer();
                var current2 = (byte*)handle2.AddrOfPinnedObject().ToPointer();

                for (var i = 0; i < size; i++)
                {
                    if (*current1++ != *current2++)
                        return false;
                }

                return true;
            }
            finally
            {
                handle1.Free();
                handle2.Free();
            }
        }

        /// <summary>
        /// Copies raw bytes into a new K array with no numeric conversion. The check counts source
        /// elements, not bytes.
        /// </summary>
        public static unsafe K[] CopyArrayAsDouble<K>(this Array _sourceArray, int _sourceOffset, int _length) where K : struct
        {
            if (_sourceOffset + _length > _sourceArray.Length)
            {
                throw new ArgumentOutOfRangeException("_length", "Not enough sample in array");
            }

            var retVal = new K[_length];

            var h1 = GCHandle.Alloc(_sourceArray, GCHandleType.Pinned);
            var h2 = GCHandle.Alloc(retVal, GCHandleType.Pinned);

            try
            {
                var t = (double*)(((long*)h1.AddrOfPinnedObject().ToPointer()) + _sourceOffset);
                var r = (double*)h2.AddrOfPinnedObject().ToPointer();

                for (var i = 0; i < _length; ++i)
                {
                    *r++ = *t++;
                }
            }
            finally
            {
                h1.Free();
                h2.Free();
            }

            return retVal;
        }

        /// <summary>
        /// Copies int-sized items raw from the pinned source into the pinned result, starting at
        /// element _sourceOffset. No numeric conversion happens.
        /// </summary>
        public static unsafe K[] CopyArrayAsInt32<K>(this Array _sourceArray, int _sourceOffset, int _length) where K : struct
        {
            // Range rule: offset plus length must not exceed the source element count.
            if (_sourceOffset + _length > _sourceArray.Length)
            {
                throw new ArgumentOutOfRangeException("_length", "Not enough sample in array");
            }

            var retVal = new K[_length];

            var h1 = GCHandle.Alloc(_sourceArray, GCHandleType.Pinned);
            var h2 = GCHandle.Alloc(retVal, GCHandleType.Pinned);

            try
            {
                var t = (int*)h1.AddrOfPinnedObject().ToPointer() + _sourceOffset;
                var r = (int*)h2.AddrOfPinnedObject().ToPointer();

                for (var i = 0; i < _length; ++i)
                {
                    *r++ = *t++;
                }
            }
            finally
            {
                h1.Free();
                h2.Free();
            }

            return retVal;
        }

        /// <summary>
        /// Forwards to the pointer overload with the address reinterpreted as a byte pointer.
        /// Layout and spacing rules are those of that overload.
        /// </summary>
        public static unsafe void CopyArrayAs<T>(this T[][] _sourceArray, IntPtr _targetAddr, int _sizeX, int _sizeY, int _extraSpacing = 0) where T : unmanaged
        {
            _sourceArray.CopyArrayAs((byte*)_targetAddr.ToPointer(), _sizeX, _sizeY, _extraSpacing);
        }

        /// <summary>
        /// Copies the first _sizeY items of each of the first _sizeX rows of the jagged array
        /// raw into unmanaged memory, row after row, skipping _extraSpacing bytes after each row
        /// (the padding of a target whose row pitch is wider than the data).
        /// </summary>
        public static unsafe void CopyArrayAs<T>(this T[][] _sourceArray, byte* _target, int _sizeX, int _sizeY, int _extraSpacing = 0) where T : unmanaged
        {
            for (var x = 0; x < _sizeX; ++x)
            {
                fixed (T* row = _sourceArray[x])
                {
                    Buffer.MemoryCopy(row, _target, (long)_sizeY * sizeof(T), (long)_sizeY * sizeof(T));
                }

                _target += _sizeY * sizeof(T) + _extraSpacing;
            }
        }

        /// <summary>
        /// Replaces only the first occurrence found by IndexOf. Throws when the item is absent,
        /// rather than adding it.
        /// </summary>
        public static void Replace<T>(this IList<T> _list, T _oldItem, T _newItem)
        {
            var index = _list.IndexOf(_oldItem);
            if (index == -1)
            {
                throw new InvalidOperationException("Item does not exist");
            }

            _list[index] = _newItem;
        }

        /// <summary>
        /// Searches only the window [_startIndex, _startIndex + _count). The start must be a valid
        /// index, so an empty list always throws here, even with _count 0. Returns -1 when nothing
        /// in the window matches.
        /// </summary>
        public static int IndexOf<TSource>(this IList<TSource> _source, int _startIndex, int _count, Predicate<TSource> _predicate)
        {
            if (_source == null)
                throw new ArgumentNullException("_source");
            if (_predicate == null)
                throw new ArgumentNullException("_predicate");
            if (_startIndex < 0 || _startIndex >= _source.Count)
                throw new ArgumentOutOfRangeException("_startIndex", string.Format("_startIndex is out of range: {0}", _startIndex));

            // Keeps the window inside the list. With Count 10 and start 7, _count may be at most
            // 3.
            if (_count < 0 || _count > _source.Count - _startIndex)
                throw new ArgumentOutOfRangeException("_count", string.Format("_count is out of range: {0}", _count));

            var cnt = _startIndex + _count;

            for (var i = _startIndex; i < cnt; i++)
            {
                if (_predicate(_source[i]))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Returns the first matching index, or -1 when nothing matches or the list is empty.
        /// </summary>
        public static int IndexOf<TSource>(this IList<TSource> _source, Predicate<TSource> _predicate)
        {
            if (_source == null)
                throw new ArgumentNullException("_source");
            if (_predicate == null)
                throw new ArgumentNullException("_predicate");

            var cnt = _source.Count;

            for (var i = 0; i < cnt; i++)
            {
                if (_predicate(_source[i]))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// A move is allowed only when both the current index and the index after adding _delta lie
        /// inside the view. An item not in the view has index -1, so the result is false.
        /// </summary>
        public static bool CanMoveItem(this ListCollectionView _collection, object _item, int _delta) => IsWithinRange(_collection, _collection.IndexOf(_item), _delta);

        /// <summary>
        /// Binds _owner as the first handler argument. The returned handler passes (_owner, sender,
        /// args) to _handler.
        /// </summary>
        public static EventHandler<T> CurryWith<T, TOwner>(Action<TOwner, object, T> _handler, TOwner _owner) where T : EventArgs => (s, e) => _handler(_owner, s, e);

        /// <summary>
        /// Packs bits least significant first. Element 8*i + k sets bit k of byte i. Ten values
        /// give two bytes, and only bits 0 and 1 of the second byte can be set.
        /// </summary>
        public static byte[] ToByteArray(this bool[] _values)
        {
            // Rounds up so a partial group still gets a byte. 9 values give 2 bytes, and 0 values
            // give an empty array.
            var count = (int)Math.Ceiling(_values.Length / 8.0);
            var bytes = new byte[count];

            for (int i = 0; i < count; i++)
            {
                var current = i * 8;
                // The last byte may carry fewer than eight values. Its unused high bits stay zero.
                var cnt = Math.Min(8, _values.Length - current);

                var value = 0;

                for (var elem = 0; elem < cnt; elem++)
                {
                    if (_values[current + elem])
                        value |= (1 << elem);
                }

                bytes[i] = (byte)value;
            }

            return bytes;
        }

        /// <summary>
        /// Inverse of ToByteArray with the same bit order. It always yields a multiple of eight
        /// values, so padding bits from the last byte come back as false.
        /// </summary>
        public static bool[] ToBooleanArray(this byte[] _bytes)
        {
            var len = _bytes.Length;
            var retVal = new bool[len * 8];

            for (int i = 0; i < len; i++)
            {
                var current = (i * 8);
                var cnt = Math.Min(8, retVal.Length - current);

                for (var elem = 0; elem < cnt; elem++)
                {
                    retVal[current + elem] = (_bytes[i] & (1 << elem)) != 0;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns exactly _length values. Bytes beyond _length are ignored, because cnt goes to
        /// zero or below and the inner loop does not run. If _length exceeds eight times the byte
        /// count, the tail stays false.
        /// </summary>
        public static bool[] ToBooleanArray(this byte[] _bytes, int _length)
        {
            var len = _bytes.Length;
            var retVal = new bool[_length];

            for (int i = 0; i < len; i++)
            {
                var current = (i * 8);
                // Limits the last byte to the bits that still fit in the result. With _length 10,
                // the second byte contributes two values.
                var cnt = Math.Min(8, _length - current);

                for (var elem = 0; elem < cnt; elem++)
                {
                    retVal[current + elem] = (_bytes[i] & (1 << elem)) != 0;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Every slot gets the same value. For a reference type, every slot shares one instance.
        /// </summary>
        public static void Populate<T>(this T[] _array, T _value)
        {
            var cnt = _array.Length;

            for (var i = 0; i < cnt; i++)
                _array[i] = _value;
        }

        /// <summary>
        /// Returns a copy, and the source array is left untouched. Offset plus length must not
        /// exceed the source length.
        /// </summary>
        public static T[] GetRange<T>(this T[] _sourceArray, int _offset, int _length)
        {
            if (_offset + _length > _sourceArray.Length)
            {
                throw new ArgumentOutOfRangeException("_length", "Not enough sample in array");
            }

            var retVal = new T[_length];
            Array.Copy(_sourceArray, _offset, retVal, 0, _length);

            return retVal;
        }

        /// <summary>
        /// Uses the current culture's number format through double.TryParse.
        /// </summary>
        public static bool IsDouble(this string _value)
        {
            double number;
            return double.TryParse(_value, out number);
        }

        public static bool IsInt32(this string _value)
        {
            int number;
            return int.TryParse(_value, out number);
        }

        /// <summary>
        /// Converts the string representation of a GUID, including hyphens and enclosing 
        /// braces to its GUID equivalent.
        /// </summary>
        /// <param name="_text">The GUID to convert. (e.g. Guid.NewGuid().ToString("B"))</param>
        /// <param name="_value"></param>
        /// <returns>true if _text was converted successfully; otherwise, false.</returns>
        public static bool TryParse(string _text, out Guid _value)
        {
            if (GuidParser.IsMatch(_text, 0))
            {
                return Guid.TryParse(_text, out _value);
            }
            else
            {
                _value = Guid.Empty;
                return false;
            }
        }

        /// <summary>
        /// Converts a one-based number to letters in the bijective base-26 form, with no zero
        /// digit. 1 gives "A", 26 gives "Z", 27 gives "AA" and 28 gives "AB". Zero or a negative
        /// value gives an empty string.
        /// </summary>
        public static string ToLetters(this int _value)
        {
            var sb = new StringBuilder();

            _value -= 1; // because everything is zero based over here.

            while (_value >= 0)
            {
                sb.Insert(0, Letters[_value % 26]); // basically add next step upto Z
                _value /= 26; // next big step

                // Dropping one after each division is what makes the system bijective. For 28: 27
                // % 26 = 1 gives "B", then 27 / 26 - 1 = 0 gives "A", then -1 ends the loop.
                _value -= 1; // more base 26 conversion magic
            }

            return sb.ToString();
        }

        /// <summary>
        /// Determines whether none of the elements of a sequence satisfy a condition.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">An System.Collections.Generic.IEnumerable`1 whose elements to apply the predicate to.</param>
        /// <param name="_predicate">A function to test each element for a condition.</param>
        /// <returns>false if the source sequence contains any elements that passes the test in the specified predicate; otherwise, true.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// source is null.-or-predicate is null.
        /// </exception>
        /// <exception cref="System.OverflowException">The number of elements in source is larger than <see cref="F:System.Int32.MaxValue"/>.</exception>
        public static bool None<TSource>(this IEnumerable<TSource> _source, Func<TSource, bool> _predicate)
        {
            return !_source.Any(_predicate);
        }

        /// <summary>
        /// Determines whether a sequence has no elements.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">An System.Collections.Generic.IEnumerable`1 whose elements to apply the predicate to.</param>
        /// <returns>false if the source sequence contains any elements; otherwise, true.</returns>
        public static bool None<TSource>(this IEnumerable<TSource> _source)
        {
            return !_source.Any();
        }

        /// <summary>
        /// Returns distinct elements from a sequence by using the default equality comparer to compare values.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key to distinguish elements by.</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 whose elements to apply the predicate to.</param>
        /// <param name="_keySelector">A function to extract the key for each element.</param>
        /// <returns>An System.Collections.Generic.IEnumerable`1 that contains distinct elements from the source sequence.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        public static IEnumerable<TSource> Distinct<TSource, TKey>(this  IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector)
        {
            // Returns the elements themselves, deduplicated by key.
            return _source.Distinct(_keySelector, x => x);
        }

        /// <summary>
        /// Returns distinct elements from a sequence by using the default equality comparer to compare values.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key to distinguish elements by.</typeparam>
        /// <typeparam name="TElement">The type of the elements of source</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 whose elements to apply the predicate to.</param>
        /// <param name="_keySelector">A function to extract the key for each element.</param>
        /// <param name="_elementSelector">A function to select the distinct elements from.</param>
        /// <returns>An System.Collections.Generic.IEnumerable`1 that contains distinct elements from the source sequence.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Elementselector is null.
        /// </exception>
        public static IEnumerable<TElement> Distinct<TSource, TKey, TElement>(this IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector, Func<TSource, TElement> _elementSelector)
        {
            // Keeps the first element for each key and drops later ones. Output is lazy and in
            // source order. A null key is accepted by HashSet and counts as one key.
            var seenKeys = new HashSet<TKey>();
            foreach (var element in _source)
            {
                if (seenKeys.Add(_keySelector(element)))
                {
                    yield return _elementSelector(element);
                }
            }
        }

        /// <summary>
        /// Creates a System.Collections.Generic.Dictionary`2 from an System.Collections.Generic.IEnumerable`1
        /// according to a specified key selector function.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 to create a System.Collections.Generic.Dictionary`2 from.</param>
        /// <param name="_keySelector">A function to extract a key from each element.</param>
        /// <returns>A System.Collections.Generic.Dictionary`2 that contains keys and values.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        public static Dictionary<TKey, List<TSource>> ToMultiDictionary<TSource, TKey>(this IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector)
        {
            return _source.ToMultiDictionary(_keySelector, IdentityFunction<TSource>.Instance, default(IEqualityComparer<TKey>));
        }

        /// <summary>
        /// Creates a System.Collections.Generic.Dictionary`2 from an System.Collections.Generic.IEnumerable`1
        /// according to a specified key selector function and key comparer.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 to create a System.Collections.Generic.Dictionary`2 from.</param>
        /// <param name="_keySelector">A function to extract a key from each element.</param>
        /// <param name="_comparer">An System.Collections.Generic.IEqualityComparer`1 to compare keys</param>
        /// <returns>A System.Collections.Generic.Dictionary`2 that contains keys and values.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        public static Dictionary<TKey, List<TSource>> ToMultiDictionary<TSource, TKey>(this IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector, IEqualityComparer<TKey> _comparer)
        {
            return _source.ToMultiDictionary(_keySelector, IdentityFunction<TSource>.Instance, _comparer);
        }

        /// <summary>
        /// Creates a System.Collections.Generic.Dictionary`2 from an System.Collections.Generic.IEnumerable`1
        /// according to a specified key selector function and key comparer.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key</typeparam>
        /// <typeparam name="TElement">The type of the elements</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 to create a System.Collections.Generic.Dictionary`2 from.</param>
        /// <param name="_keySelector">A function to extract a key from each element.</param>
        /// <param name="_elementSelector">A transform function to produce a result element value from each element.</param>
        /// <returns>A System.Collections.Generic.Dictionary`2 that contains keys and values.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// elementSelector is null.
        /// </exception>
        public static Dictionary<TKey, List<TElement>> ToMultiDictionary<TSource, TKey, TElement>(this IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector,
            Func<TSource, TElement> _elementSelector)
        {
            return _source.ToMultiDictionary(_keySelector, _elementSelector, default(IEqualityComparer<TKey>));
        }

        /// <summary>
        /// Creates a System.Collections.Generic.Dictionary`2 from an System.Collections.Generic.IEnumerable`1
        /// according to a specified key selector function and key comparer.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key</typeparam>
        /// <typeparam name="TElement">The type of the elements</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 to create a System.Collections.Generic.Dictionary`2 from.</param>
        /// <param name="_keySelector">A function to extract a key from each element.</param>
        /// <param name="_elementSelector">A transform function to produce a result element value from each element.</param>
        /// <param name="_comparer">An System.Collections.Generic.IEqualityComparer`1 to compare keys</param>
        /// <returns>A System.Collections.Generic.Dictionary`2 that contains keys and values.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// elementSelector is null.
        /// </exception>
        public static Dictionary<TKey, List<TElement>> ToMultiDictionary<TSource, TKey, TElement>(this IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector,
            Func<TSource, TElement> _elementSelector, IEqualityComparer<TKey> _comparer)
        {
            if (_source == null)
            {
                throw new ArgumentNullException("_source");
            }

            if (_keySelector == null)
            {
                throw new ArgumentNullException("_keySelector");
            }

            if (_elementSelector == null)
            {
                throw new ArgumentNullException("_elementSelector");
            }

            // A null comparer gives the default key comparer. Values keep source order within each
            // key's list.
            var dictionary = new Dictionary<TKey, List<TElement>>(_comparer);
            foreach (var item in _source)
            {
                var key = _keySelector(item);
                var element = _elementSelector(item);

                List<TElement> multiDictionaryValue;

                if (dictionary.TryGetValue(key, out multiDictionaryValue))
                {
                    multiDictionaryValue.Add(element);
                }
                else
                {
                    dictionary.Add(key, new List<TElement> { element });
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Creates a System.Collections.ObjectModel.ReadOnlyDictionary`2 from an System.Collections.Generic.IEnumerable`1
        /// according to a specified key selector function.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 to create a System.Collections.Generic.Dictionary`2 from.</param>
        /// <param name="_keySelector">A function to extract a key from each element.</param>
        /// <returns>A System.Collections.Generic.Dictionary`2 that contains keys and values.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        public static ReadOnlyDictionary<TKey, TSource> ToReadOnlyDictionary<TSource, TKey>(this IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector)
        {
            // Duplicate keys make ToDictionary throw ArgumentException. Use ToMultiDictionary when
            // keys repeat.
            return new ReadOnlyDictionary<TKey, TSource>(_source.ToDictionary(_keySelector));
        }

        /// <summary>
        /// Creates a System.Collections.ObjectModel.ReadOnlyDictionary`2 from an System.Collections.Generic.IEnumerable`1
        /// according to a specified key selector function.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 to create a System.Collections.Generic.Dictionary`2 from.</param>
        /// <param name="_keySelector">A function to extract a key from each element.</param>
        /// <param name="_comparer">An System.Collections.Generic.IEqualityComparer`1 to compare keys</param>
        /// <returns>A System.Collections.Generic.Dictionary`2 that contains keys and values.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        public static ReadOnlyDictionary<TKey, TSource> ToReadOnlyDictionary<TSource, TKey>(this IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector, IEqualityComparer<TKey> _comparer)
        {
            return new ReadOnlyDictionary<TKey, TSource>(_source.ToDictionary(_keySelector, _comparer));
        }

        /// <summary>
        /// Creates a System.Collections.ObjectModel.ReadOnlyDictionary`2 from an System.Collections.Generic.IEnumerable`1
        /// according to a specified key selector and element selector functions.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TElement">The type of the elements.</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 to create a System.Collections.Generic.Dictionary`2 from.</param>
        /// <param name="_keySelector">A function to extract a key from each element.</param>
        /// <param name="_elementSelector">A transform function to produce a result element value from each element.</param>
        /// <returns>A System.Collections.Generic.Dictionary`2 that contains keys and values.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Elementselector is null.
        /// </exception>
        public static ReadOnlyDictionary<TKey, TElement> ToReadOnlyDictionary<TSource, TKey, TElement>(this IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector, Func<TSource, TElement> _elementSelector)
        {
            return new ReadOnlyDictionary<TKey, TElement>(_source.ToDictionary(_keySelector, _elementSelector));
        }

        /// <summary>
        /// Creates a System.Collections.ObjectModel.ReadOnlyDictionary`2 from an System.Collections.Generic.IEnumerable`1
        /// according to a specified key selector, element selector functions and comparer.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TElement">The type of the elements.</typeparam>
        /// <param name="_source">An System.Collections.Generic.IEnumerable`1 to create a System.Collections.Generic.Dictionary`2 from.</param>
        /// <param name="_keySelector">A function to extract a key from each element.</param>
        /// <param name="_elementSelector">A transform function to produce a result element value from each element.</param>
        /// <param name="_comparer">An System.Collections.Generic.IEqualityComparer`1 to compare keys</param>
        /// <returns>A System.Collections.Generic.Dictionary`2 that contains keys and values.</returns>
        /// <exception cref="ArgumentNullException">
        /// source is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// keySelector is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Elementselector is null.
        /// </exception>
        public static ReadOnlyDictionary<TKey, TElement> ToReadOnlyDictionary<TSource, TKey, TElement>(this IEnumerable<TSource> _source, Func<TSource, TKey> _keySelector, Func<TSource, TElement> _elementSelector, IEqualityComparer<TKey> _comparer)
        {
            return new ReadOnlyDictionary<TKey, TElement>(_source.ToDictionary(_keySelector, _elementSelector, _comparer));
        }


        /// <summary>
        /// _hasNull is computed eagerly by one pass. The filtered result enumerates the source
        /// again when it is consumed.
        /// </summary>
        public static IEnumerable<TKey> WhereNotNull<TKey>(this IEnumerable<TKey> _source, out bool _hasNull)
        {
            _hasNull = _source.Any(x => x == null);
            return _source.WhereNotNull();
        }

        public static IEnumerable<TKey> WhereNotNull<TKey>(this IEnumerable<TKey> _source)
        {
            return _source.Where(x => x != null);
        }

        /// <summary>
        /// Converts XmlNodeList to IEnumerable (LINQ ready)
        /// </summary>
        public static IEnumerable<XmlElement> ToEnumerable(this System.Xml.XmlNodeList _xml)
        {
            // Each node is cast to XmlElement. A list holding other node kinds, such as text,
            // throws InvalidCastException.
            foreach (XmlElement element in _xml)
            {
                yield return element;
            }
        }

        /// <summary>
        /// This methods goes from a nested enumeration to a flat one.
        /// </summary>
        public static IEnumerable<TKey> Flatten<TKey>(this IEnumerable<IEnumerable<TKey>> _source)
        {
            return _source.SelectMany(x => x);
        }

        /// <summary>
        /// Returns how many values were written. If the array is too short,
        /// IndexOutOfRangeException is thrown after the earlier slots are already written.
        /// </summary>
        public static int CopyTo<Tkey>(this IEnumerable<Tkey> _source, Tkey[] _targetArray, int _index = 0)
        {
            var cnt = _index;

            foreach (var value in _source)
            {
                _targetArray[cnt] = value;
                cnt++;
            }

            return cnt - _index;
        }

        /// <summary>
        /// Castle hack to avoid 'Collection was modified' exceptions when using foreach:
        /// foreach(var item in new List<>(collection)){...}
        ///                          ^^^^^^^^^^^^^^^^^^
        /// Use: collection.ToList() instead of new List{collection}.
        /// </summary>
        public static List<T> AppendAndReallocate<T>(this List<T> _source, T _itemToAppend)
        {
            return new List<T>(_source) { _itemToAppend };
        }

        /// <summary>
        /// This extension method can concatenates the two arrays
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_target"></param>
        /// <param name="_item"></param>
        /// <returns></returns>
        public static T[] AppendAndReallocate<T>(this T[] _target, params T[] _item)
        {
            if (_target == null)
            {
                throw new ArgumentNullException("_target");
            }

            var result = new T[_target.Length + _item.Length];
            _target.CopyTo(result, 0);
            for (var i = 0; i < _item.Length; i++)
            {
                result[i + _target.Length] = _item[i];
            }

            return result;
        }

        /// <summary>
        /// Helper for event handling on object usage.
        /// </summary>
        /// <param name="_handler">This EventHandler instance.</param>
        /// <param name="_sender">The object that raises the event</param>
        /// <param name="_args">The arguments of the event</param>
        public static void SafeRaiseEvent(this EventHandler _handler, object _sender, EventArgs _args)
        {
            if (_handler == null)
                return;

            // Raising goes through the invocation list one delegate at a time. That keeps a
            // failing subscriber from stopping the others.
            _handler.GetInvocationList().SafeRaiseInvocations<EventHandler>(handler => handler(_sender, _args), _sender);
        }

        /// <summary>
        /// Each handler runs in its own try block, so one throwing listener does not stop the later
        /// ones. Failures are logged under a logger named after the sender's type and passed on
        /// through LogAndNotifyException.
        /// </summary>
        public static void SafeRaiseInvocations<TDelegate>(this IEnumerable<Delegate> _invocationList, Action<TDelegate> _action, object _sender) where TDelegate : Delegate
        {
            foreach (var rawHandler in _invocationList)
            {
                var handler = (TDelegate)rawHandler;

                try
                {
                    _action(handler);
                }
                catch (ThreadInterruptedException) { throw; }
                catch (ThreadAbortException) { throw; }
                catch (Exception exception)
                {
                    LogAndNotifyException(LogManager.GetLogger((_sender?.GetType() ?? typeof(UtilitiesExtension)).ToString()), "An invocation error occured.", exception);
                }
            }
        }

        /// <summary>
        /// Helper for event handling on object usage.
        /// Invoke an event handlers in the client thread, avoids crash on nondeterministic failure of callback witch is not wrapped inside a try catch
        /// </summary>
        /// <remarks>ASyncS PatternS</remarks>
        /// <param name="_handler">This EventHandler instance.</param>
        /// <param name="_sender">The object that raises the event</param>
        /// <param name="_args">The arguments of the event</param>
        public static IAsyncResult AsyncSafeRaiseEvent(this EventHandler _handler, object _sender, EventArgs _args)
        {
            if (_handler != null)
            {
                Action<EventHandler, object, EventArgs> mSafeEventRaise = SafeRaiseEvent;
                return mSafeEventRaise.BeginInvoke(_handler, _sender, _args, null, null);
            }

            return null;
        }

        /// <summary>
        /// Helper for event handling on object usage.
        /// Invoke an event handlers in the client thread, avoids crash on nondeterministic failure of callback witch is not wrapped inside a try catch
        /// </summary>
        /// <remarks>ASyncS PatternS</remarks>
        /// <param name="_handler">This EventHandler instance.</param>
        /// <param name="_sender">The object that raises the event</param>
        /// <param name="_args">The arguments of the event</param>
        public static IAsyncResult AsyncSafeRaiseEvent<T>(this EventHandler<T> _handler, object _sender, T _args) where T : EventArgs
        {
            if (_handler != null)
            {
                Action<EventHandler<T>, object, T> mSafeEventRaise = SafeRaiseEvent;
                return mSafeEventRaise.BeginInvoke(_handler, _sender, _args, null, null);
            }

            return null;
        }

        /// <summary>
        /// Helper for event handling on object usage.
        /// Invoke an event handlers in the client thread, avoids crash on nondeterministic failure of callback witch is not wrapped inside a try catch
        /// </summary>
        /// <param name="_handler">This EventHandler instance.</param>
        /// <param name="_sender">The object that raises the event</param>
        /// <param name="_arg">The arguments of the event</param>
        public static void SafeRaiseEvent<T>(this EventHandler<T> _handler, object _sender, T _arg) where T : EventArgs
        {
            if (_handler == null)
                return;

            // Same per-subscriber isolation as the non-generic overload. A null handler means no
            // subscribers and returns without work.
            _handler.GetInvocationList().SafeRaiseInvocations<EventHandler<T>>(handler => handler(_sender, _arg), _sender);
        }

        /// <summary>
        /// Logs an error and notify listener ontheo rror.
        /// It supresses the invocation error.
        /// </summary>
        /// <param name="_logger"></param>
        /// <param name="_message"></param>
        /// <param name="_ex"></param>
        public static void LogAndNotifyException(this ILogger _logger, string _message, Exception _ex)
        {
            var stackFrames = Utilities.MergeWithCurrentStackFrame(_ex, 1);
            _logger.Error(Utilities.ToString(_message, _ex, stackFrames));
            ThreadExceptionRouting.OnThreadException(_ex, stackFrames);
        }

        /// <summary>
        /// Logs an error.
        /// </summary>
        /// <param name="_logger"></param>
        /// <param name="_message"></param>
        /// <param name="_ex"></param>
        public static void LogException(this ILogger _logger, string _message, Exception _ex)
        {
            var stackFrames = Utilities.MergeWithCurrentStackFrame(_ex, 1);
            _logger.Error(Utilities.ToString(_message, _ex, stackFrames));
        }

        public static void LogException(this ILogger _logger, Exception _ex)
        {
            _logger.LogException(string.Empty, _ex);
        }

        /// <summary>
        /// Helper method to retrieve Selrodex product defined properties. (Customer, Application, Instrument, etc...)
        /// </summary>
        public static IDictionary<string, SelrodexProductVersionAttribute> GetSelrodexProductVersionAttributes(this Assembly _targetAssembly)
        {
            var attributes = (SelrodexProductVersionAttribute[])_targetAssembly.GetCustomAttributes(typeof(SelrodexProductVersionAttribute), true);
            return attributes.ToDictionary(t => t.ID, t => t);
        }

        /// <summary>
        /// Helper method to retrieve Selrodex application defined properties version information.
        /// </summary>
        public static SelrodexApplicationVersionAttribute GetSelrodexApplicationVersionAttribute(this Assembly _targetAssembly)
        {
            var attributes = (SelrodexApplicationVersionAttribute[])_targetAssembly.GetCustomAttributes(typeof(SelrodexApplicationVersionAttribute), true);

            if (attributes.Length != 1)
                throw new ApplicationException("Multiple SelrodexApplicationVersionAttribute detected!!!!");

            return attributes[0];
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void StrongKeepConnected<TEventSource>(NotifyCollectionChangedEventArgs _eventArgs, Action<TEventSource> _add, Action<TEventSource> _remove)
        {
            if (_eventArgs.OldItems != null)
            {
                foreach (TEventSource t in _eventArgs.OldItems)
                {
                    _remove(t);
                }
            }

            if (_eventArgs.NewItems != null)
            {
                foreach (TEventSource t in _eventArgs.NewItems)
                {
                    _add(t);
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void StrongKeepConnected<TEventSource>(NotifyCollectionChangedEventArgs _eventArgs, Action<TEventSource> _add, Action<TEventSource> _remove, Action<TEventSource> _newItemAction)
        {
            if (_eventArgs.OldItems != null)
            {
                foreach (TEventSource t in _eventArgs.OldItems)
                {
                    _remove(t);
                }
            }

            if (_eventArgs.NewItems != null)
            {
                if (_newItemAction != null)
                {
                    foreach (TEventSource t in _eventArgs.NewItems)
                    {
                        _add(t);
                        _newItemAction(t);
                    }
                }
                else
                {
                    foreach (TEventSource t in _eventArgs.NewItems)
                    {
                        _add(t);
                    }
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void StrongKeepConnected<TEventSource>(NotifyCollectionChangedEventArgs _eventArgs, Action<TEventSource> _add, Action<TEventSource> _remove, Action<TEventSource> _newItemAction, Action<TEventSource> _oldItemAction)
        {
            if (_eventArgs.OldItems != null)
            {
                if (_oldItemAction != null)
                {
                    foreach (TEventSource t in _eventArgs.OldItems)
                    {
                        _remove(t);
                        _oldItemAction(t);
                    }
                }
                else
                {
                    foreach (TEventSource t in _eventArgs.OldItems)
                    {
                        _remove(t);
                    }
                }
            }

            if (_eventArgs.NewItems != null)
            {
                if (_newItemAction != null)
                {
                    foreach (TEventSource t in _eventArgs.NewItems)
                    {
                        _add(t);
                        _newItemAction(t);
                    }
                }
                else
                {
                    foreach (TEventSource t in _eventArgs.NewItems)
                    {
                        _add(t);
                    }
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void StrongKeepConnectedPropertyChanged<TEventSource>(NotifyCollectionChangedEventArgs _eventArgs, PropertyChangedEventHandler _handler) where TEventSource : INotifyPropertyChanged
        {
            if (_eventArgs.OldItems != null)
            {
                foreach (TEventSource sender in _eventArgs.OldItems)
                {
                    sender.PropertyChanged -= _handler;
                }
            }

            if (_eventArgs.NewItems != null)
            {
                foreach (TEventSource sender in _eventArgs.NewItems)
                {
                    sender.PropertyChanged += _handler;
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void StrongKeepConnectedPropertyChanged<TEventSource>(NotifyCollectionChangedEventArgs _eventArgs, PropertyChangedEventHandler _handler, Action<TEventSource> _newItemAction) where TEventSource : INotifyPropertyChanged
        {
            if (_eventArgs.OldItems != null)
            {
                foreach (TEventSource sender in _eventArgs.OldItems)
                {
                    sender.PropertyChanged -= _handler;
                }
            }

            if (_eventArgs.NewItems != null)
            {
                if (_newItemAction != null)
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        sender.PropertyChanged += _handler;
                        _newItemAction(sender);
                    }
                }
                else
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        sender.PropertyChanged += _handler;
                    }
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void StrongKeepConnectedPropertyChanged<TEventSource>(NotifyCollectionChangedEventArgs _eventArgs, PropertyChangedEventHandler _handler, Action<TEventSource> _newItemAction, Action<TEventSource> _oldItemAction) where TEventSource : INotifyPropertyChanged
        {
            if (_eventArgs.OldItems != null)
            {
                if (_oldItemAction != null)
                {
                    foreach (TEventSource sender in _eventArgs.OldItems)
                    {
                        sender.PropertyChanged -= _handler;
                        _oldItemAction(sender);
                    }
                }
                else
                {
                    foreach (TEventSource sender in _eventArgs.OldItems)
                    {
                        sender.PropertyChanged -= _handler;
                    }
                }
            }

            if (_eventArgs.NewItems != null)
            {
                if (_newItemAction != null)
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        sender.PropertyChanged += _handler;
                        _newItemAction(sender);
                    }
                }
                else
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        sender.PropertyChanged += _handler;
                    }
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void KeepConnected<TEventSource>(NotifyCollectionChangedEventArgs _eventArgs, EventHandler<PropertyChangedEventArgs> _handler) where TEventSource : INotifyPropertyChanged
        {
            if (_eventArgs.OldItems != null)
            {
                foreach (TEventSource sender in _eventArgs.OldItems)
                {
                    PropertyChangedEventManager.RemoveHandler(sender, _handler, string.Empty);
                }
            }

            if (_eventArgs.NewItems != null)
            {
                foreach (TEventSource sender in _eventArgs.NewItems)
                {
                    PropertyChangedEventManager.AddHandler(sender, _handler, string.Empty);
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void KeepConnected<TEventSource>(NotifyCollectionChangedEventArgs _eventArgs, EventHandler<PropertyChangedEventArgs> _handler, Action<TEventSource> _newItemAction) where TEventSource : INotifyPropertyChanged
        {
            if (_eventArgs.OldItems != null)
            {
                foreach (TEventSource sender in _eventArgs.OldItems)
                {
                    PropertyChangedEventManager.RemoveHandler(sender, _handler, string.Empty);
                }
            }

            if (_eventArgs.NewItems != null)
            {
                if (_newItemAction != null)
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        PropertyChangedEventManager.AddHandler(sender, _handler, string.Empty);
                        _newItemAction(sender);
                    }
                }
                else
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        PropertyChangedEventManager.AddHandler(sender, _handler, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void KeepConnected<TEventSource>(NotifyCollectionChangedEventArgs _eventArgs, EventHandler<PropertyChangedEventArgs> _handler, Action<TEventSource> _newItemAction, Action<TEventSource> _oldItemAction) where TEventSource : INotifyPropertyChanged
        {
            if (_eventArgs.OldItems != null)
            {
                if (_oldItemAction != null)
                {
                    foreach (TEventSource sender in _eventArgs.OldItems)
                    {
                        PropertyChangedEventManager.RemoveHandler(sender, _handler, string.Empty);
                        _oldItemAction(sender);
                    }
                }
                else
                {
                    foreach (TEventSource sender in _eventArgs.OldItems)
                    {
                        PropertyChangedEventManager.RemoveHandler(sender, _handler, string.Empty);
                    }
                }
            }

            if (_eventArgs.NewItems != null)
            {
                if (_newItemAction != null)
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        PropertyChangedEventManager.AddHandler(sender, _handler, string.Empty);
                        _newItemAction(sender);
                    }
                }
                else
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        PropertyChangedEventManager.AddHandler(sender, _handler, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void KeepConnected<TEventSource, TEventArgs>(NotifyCollectionChangedEventArgs _e, string _eventName, EventHandler<TEventArgs> _handler) where TEventArgs : EventArgs
        {
            KeepConnected<TEventSource, TEventArgs>(_e, _eventName, _handler, null);
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void KeepConnected<TEventSource, TEventArgs>(NotifyCollectionChangedEventArgs _eventArgs, string _eventName, EventHandler<TEventArgs> _handler, Action<TEventSource> _newItemAction) where TEventArgs : EventArgs
        {
            if (_eventArgs.OldItems != null)
            {
                foreach (TEventSource sender in _eventArgs.OldItems)
                {
                    WeakEventManager<TEventSource, TEventArgs>.RemoveHandler(sender, _eventName, _handler);
                }
            }

            if (_eventArgs.NewItems != null)
            {
                if (_newItemAction != null)
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        WeakEventManager<TEventSource, TEventArgs>.AddHandler(sender, _eventName, _handler);
                        _newItemAction(sender);
                    }
                }
                else
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        WeakEventManager<TEventSource, TEventArgs>.AddHandler(sender, _eventName, _handler);
                    }
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void KeepConnected<TEventSource, TEventArgs>(NotifyCollectionChangedEventArgs _eventArgs, string _eventName, EventHandler<TEventArgs> _handler, Action<TEventSource> _newItemAction, Action<TEventSource> _oldItemAction) where TEventArgs : EventArgs
        {
            if (_eventArgs.OldItems != null)
            {
                if (_oldItemAction != null)
                {
                    foreach (TEventSource sender in _eventArgs.OldItems)
                    {
                        WeakEventManager<TEventSource, TEventArgs>.RemoveHandler(sender, _eventName, _handler);
                        _oldItemAction(sender);
                    }
                }
                else
                {
                    foreach (TEventSource sender in _eventArgs.OldItems)
                    {
                        WeakEventManager<TEventSource, TEventArgs>.RemoveHandler(sender, _eventName, _handler);
                    }
                }
            }

            if (_eventArgs.NewItems != null)
            {
                if (_newItemAction != null)
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        WeakEventManager<TEventSource, TEventArgs>.AddHandler(sender, _eventName, _handler);
                        _newItemAction(sender);
                    }
                }
                else
                {
                    foreach (TEventSource sender in _eventArgs.NewItems)
                    {
                        WeakEventManager<TEventSource, TEventArgs>.AddHandler(sender, _eventName, _handler);
                    }
                }
            }
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void KeepConnected<T>(this Collection<T> _collection, IWeakEventListener _listener, NotifyCollectionChangedEventArgs _eventArgs, Action<T> _newItemAction)
        {
            _collection.KeepConnected(_listener, _eventArgs, _newItemAction, string.Empty);
        }

        /// <summary>
        /// Helper for adding removing events when they are raised by an observableCollection.
        /// </summary>
        public static void KeepConnected<T>(this Collection<T> _collection, IWeakEventListener _listener, NotifyCollectionChangedEventArgs _eventArgs, Action<T> _newItemAction, string _propertyName)
        {
            if (_eventArgs.OldItems != null)
            {
                foreach (T sender in _eventArgs.OldItems)
                {
                    PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)sender, _listener, _propertyName);
                }
            }

            if (_eventArgs.NewItems != null)
            {
                if (_newItemAction != null)
                {
                    foreach (T sender in _eventArgs.NewItems)
                    {
                        PropertyChangedEventManager.AddListener((INotifyPropertyChanged)sender, _listener, _propertyName);
                        _newItemAction(sender);
                    }
                }
                else
                {
                    foreach (T sender in _eventArgs.NewItems)
                    {
                        PropertyChangedEventManager.AddListener((INotifyPropertyChanged)sender, _listener, _propertyName);
                    }
                }
            }
        }

        /// <summary>
        /// This helper disposes every <see cref="IDisposable"/> in the source collection.
        /// </summary>
        /// <param name="_source"></param>
        public static void DisposeItems(this IEnumerable _source)
        {
            foreach (var item in _source.OfType<IDisposable>().ToList())
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// The icon is disposed even though a new Bitmap is returned. A null icon returns null,
        /// because using accepts null.
        /// </summary>
        public static Bitmap ToBitmapAndDispose(this Icon _icon)
        {
            using (_icon)
            {
                return _icon?.ToBitmap();
            }
        }

        /// <summary>
        /// Inherited attributes count, because true is passed to GetCustomAttributes.
        /// </summary>
        public static IEnumerable<Type> GetTypesWithAttribute(this Assembly _assembly, Type _attribute)
        {
            foreach (var type in _assembly.GetTypes())
            {
                if (type.GetCustomAttributes(_attribute, true).Any())
                    yield return type;
            }
        }

        /// <summary>
        /// Matches the direct base type only. Grandchildren of _baseType are not returned.
        /// </summary>
        public static IEnumerable<Type> GetTypesDerivedFrom(this Assembly _assembly, Type _baseType)
        {
            foreach (var type in _assembly.GetTypes())
            {
                if (type.BaseType == _baseType)
                    yield return type;
            }
        }

        /// <summary>
        /// Gets an existing value or creates a new one.
        /// </summary>
        /// <remarks>
        /// This method does not exists in base class Dictionary. It is very convenient for just-in-time instance creation for a given key. AKA: multi-map
        /// </remarks>
        public static TValue GetOrCreate<TKey, TValue>(this IDictionary<TKey, TValue> _dictionary, TKey _key) where TValue : new()
        {
            TValue result;

            if (!_dictionary.TryGetValue(_key, out result))
            {
                result = new TValue();
                _dictionary.Add(_key, result);
            }

            return result;
        }

        /// <summary>
        /// Gets the value associated with the specified key or the given default value
        /// </summary>
        /// <param name="_dictionary">The dictionary instance</param>
        /// <param name="_key">The key of the value to get</param>
        /// <param name="_defaultValue">Value to return if the key is not in the dictionary</param>
        /// <returns>The result of the get operation</returns>
        public static TResult GetValueOrDefault<TKey, TValue, TResult>(this IDictionary<TKey, TValue> _dictionary,
                                                                   TKey _key,
                                                                   TResult _defaultValue) where TResult : TValue
        {
            TValue outValue;
            return _dictionary != null && _dictionary.TryGetValue(_key, out outValue) ? (TResult)outValue : _defaultValue;
        }

        /// <summary>
        /// _defaultGetter runs only on a miss or a null dictionary. Its cost is not paid when the
        /// key exists.
        /// </summary>
        public static TResult GetValueOrGetDefault<TKey, TValue, TResult>(this IDictionary<TKey, TValue> _dictionary,
                                                                   TKey _key,
                                                                   Func<TResult> _defaultGetter) where TResult : TValue
        {
            TValue outValue;
            return _dictionary != null && _dictionary.TryGetValue(_key, out outValue) ? (TResult)outValue : _defaultGetter();
        }

        /// <summary>
        /// Gets the value associated with the specified key or default value, when key not found.
        /// </summary>
        /// <param name="_dictionary">The dictionary instance</param>
        /// <param name="_key">The key of the value to get</param>
        /// <returns>The result of the get operation</returns>
        public static TValue GetValueOrDefault<TKey, TValue>(this System.Collections.Generic.IDictionary<TKey, TValue> _dictionary,
                                                                   TKey _key)
        {
            TValue outValue;
            return _dictionary != null && _dictionary.TryGetValue(_key, out outValue) ? outValue : default(TValue);
        }

        public static double GetArea(this Rectangle _rectangle)
        {
            return _rectangle.Width * _rectangle.Height;
        }

        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> _pair, out TKey _key, out TValue _value)
        {
            _key = _pair.Key;
            _value = _pair.Value;
        }

        /// <summary>
        /// Returns a sequence, not a single item.
        /// </summary>
        public static IEnumerable<TSource> MaxBy<TSource, TKey>(this IEnumerable<TSource> _source, Func<TSource, TKey> _selector)
        {
            return _source.MaxBy(_selector, null);
        }

        /// <summary>
        /// The source is enumerated once by Any and again later by the returned enumerable. A
        /// one-shot sequence loses its items. A null comparer falls back to
        /// Comparer&lt;TKey&gt;.Default.
        /// </summary>
        public static IEnumerable<TSource> MaxBy<TSource, TKey>(this IEnumerable<TSource> _source, Func<TSource, TKey> _selector, IComparer<TKey> _comparer)
        {
            if (_source == null)
                throw new ArgumentNullException("_source");

            if (_selector == null)
                throw new ArgumentNullException("_selector");

            if (!_source.Any())
                return Enumerable.Empty<TSource>();

            _comparer = _comparer ?? Comparer<TKey>.Default;

            return new MaxByEnumerable<TSource, TKey>(_source, _selector, _comparer);
        }

        public static IEnumerable<TSource> MinBy<TSource, TKey>(this IEnumerable<TSource> _source, Func<TSource, TKey> _selector)
        {
            return _source.MinBy(_selector, null);
        }

        /// <summary>
        /// Same rules as MaxBy: two enumerations, an empty result for empty input, and the default
        /// comparer when none is given.
        /// </summary>
        public static IEnumerable<TSource> MinBy<TSource, TKey>(this IEnumerable<TSource> _source, Func<TSource, TKey> _selector, IComparer<TKey> _comparer)
        {
            if (_source == null)
                throw new ArgumentNullException("_source");

            if (_selector == null)
                throw new ArgumentNullException("_selector");

            if (!_source.Any())
                return Enumerable.Empty<TSource>();

            _comparer = _comparer ?? Comparer<TKey>.Default;

            return new MinByEnumerable<TSource, TKey>(_source, _selector, _comparer);
        }
        #region Helper methods

        /// <summary>
        /// Both the start and the destination must be valid indices.
        /// </summary>
        private static bool IsWithinRange(ListCollectionView _collection, int _index, int _delta) => IsWithinRange(_collection, _index) && IsWithinRange(_collection, _index + _delta);

        private static bool IsWithinRange(ListCollectionView _collection, int _index) => _index >= 0 && _index < _collection.Count;

        #endregion

        private static readonly Regex GuidParser = new Regex("\\w{7}-\\w{4}-\\w{4}-\\w{4}-\\w{12}", RegexOptions.Compiled);

        private static readonly string[] Letters = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
    }
}
