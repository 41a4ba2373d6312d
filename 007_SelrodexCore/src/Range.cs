/*
 * Inclusive interval over a comparable value type in which Start never exceeds End: the
 * constructor and both setters swap the bounds when they are out of order. Example: new Range(5,
 * 2) stores Start 2 and End 5; setting Start to 7 then gives Start 5 and End 7.
 */
using System;

namespace Selrodex.Core
{
    public struct Range<T>
        where T : struct, IComparable<T>
    {
        private T m_Start;
        private T m_End;

        public Range(T _start, T _end)
        {
            var compareResult = _start.CompareTo(_end);
            if (compareResult > 0)
            {
                m_Start = _end;
                m_End = _start;
            }
            else
            {
                m_Start = _start;
                m_End = _end;
            }
        }

        public T Start
        {
            get => m_Start;
            set
            {
                m_Start = value;
                NormalizeRange();
            }
        }

        public T End
        {
            get => m_End;
            set
            {
                m_End = value;
                NormalizeRange();
            }
        }

        public bool IsInRange(T _value)
        {
            var startCompare = _value.CompareTo(m_Start);
            var endCompare   = _value.CompareTo(m_End);

            // Both bounds are inclusive, so a value equal to Start or End is in range.
            return startCompare >= 0 && endCompare <= 0;
        }

       public bool IsIntersecting(Range<T> _otherRange)
      {
           // The third test catches the case where the other range encloses this one, with neither
           // of its ends inside it.
           return IsInRange(_otherRange.Start) || IsInRange(_otherRange.End) || _otherRange.IsInRange(m_Start);
      }

        private void NormalizeRange()
        {
            var end   = m_End;
            var start = m_Start;

            var compareResult = start.CompareTo(end);
            if (compareResult > 0)
            {
                m_Start = end;
                m_End = start;
            }
            else
            {
                m_Start = start;
                m_End = end;
            }
        }
    }
}
