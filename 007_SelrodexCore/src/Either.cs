using System.Collections.Generic;

namespace Selrodex.Core
{
    /// <summary>
    ///     A value holding either a left or a right element.
    /// </summary>
    /// <typeparam name="L">The type of the left element</typeparam>
    /// <typeparam name="R">The type of the right element</typeparam>
    public struct Either<L, R> : System.IEquatable<Either<L, R>>
    {
        /// <summary>
        /// Defaults to the zero value of EitherStatus for a default-constructed struct; Case then
        /// returns null and Match throws, unless that zero value is Left or Right.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly EitherStatus m_State;

        private readonly L m_Left;

        private readonly R m_Right;

        /// <summary>
        ///     Converts the value to a left element
        /// </summary>
        /// <param name="_left">the value to convert</param>
        public static implicit operator Either<L, R>(L _left)
        {
            return new Either<L, R>(_left);
        }

        /// <summary>
        ///     Converts the value to a right element
        /// </summary>
        /// <param name="_right">the value to convert</param>
        public static implicit operator Either<L, R>(R _right)
        {
            return new Either<L, R>(_right);
        }

        /// <summary>
        /// Both constructors set every field, as a struct constructor must, and fill the unused
        /// side with its default.
        /// </summary>
        private Either(L _left)
        {
            m_State = EitherStatus.Left;
            m_Left = _left;
            m_Right = default;
        }

        private Either(R _right)
        {
            m_State = EitherStatus.Right;
            m_Right = _right;
            m_Left = default;
        }

        /// <summary>
        ///     Indicates which element is held
        /// </summary>
        public EitherStatus State => m_State;

        /// <summary>
        ///     Gets the held element, whichever side it is
        /// </summary>
        public object Case
        {
            get
            {
                // Falls through to null only when the state is neither side, as in a default
                // instance.
                switch (State)
                {
                    case EitherStatus.Right:
                        return m_Right;
                    case EitherStatus.Left:
                        return m_Left;
                }

                return null;
            }
        }

        /// <summary>
        ///     Indicates whether the left element is held
        /// </summary>
        public bool IsLeft => State == EitherStatus.Left;

        /// <summary>
        ///     Indicates whether the right element is held
        /// </summary>
        public bool IsRight => State == EitherStatus.Right;

        /// <summary>
        ///     Gets the left element. If the right element is held, an exception is thrown instead.
        /// </summary>
        public L Left
        {
            get
            {
                if (!IsLeft) throw new System.InvalidOperationException("Not in the left state.");
                return m_Left;
            }
        }

        /// <summary>
        ///     Gets the right element. If the left element is held, an exception is thrown instead.
        /// </summary>
        public R Right
        {
            get
            {
                if (!IsRight) throw new System.InvalidOperationException("Not in the right state.");
                return m_Right;
            }
        }

        /// <summary>
        ///     Calls the right function if the right element is held, otherwise calls the left one.
        /// </summary>
        /// <param name="_right">The function to invoke for the right element</param>
        /// <param name="_left">The function to invoke for the left element</param>
        /// <typeparam name="T">The return type of the functions</typeparam>
        public T Match<T>(System.Func<R, T> _right, System.Func<L, T> _left)
        {
            // Reaches the default branch only for a state that is neither side, such as a
            // default-constructed value.
            switch (State)
            {
                case EitherStatus.Right:
                    return _right(m_Right);
                case EitherStatus.Left:
                    return _left(m_Left);
                default:
                    throw new BottomException();
            }
        }

        /// <summary>
        ///     Calls the right function on the right element
        /// </summary>
        /// <param name="_right">The function to invoke for the right element</param>
        /// <typeparam name="T">The return type of the function</typeparam>
        public T MatchRight<T>(System.Func<R, T> _right)
        {
            // Throws InvalidOperationException through the Right getter when the left side is
            // held, so the function never runs.
            return _right(Right);
        }

        /// <summary>
        ///     Calls the left function on the left element
        /// </summary>
        /// <param name="_left">The function to invoke for the left element</param>
        /// <typeparam name="T">The return type of the function</typeparam>
        public T MatchLeft<T>(System.Func<L, T> _left)
        {
            // Throws InvalidOperationException through the Left getter when the right side is
            // held.
            return _left(Left);
        }

        /// <summary>
        ///     Calls the right action if the right element is held, otherwise calls the left one.
        /// </summary>
        /// <param name="_right">The action to invoke for the right element</param>
        /// <param name="_left">The action to invoke for the left element</param>
        public Return Match(System.Action<R> _right, System.Action<L> _left)
        {
            switch (State)
            {
                case EitherStatus.Right:
                    _right(m_Right);
                    break;
                case EitherStatus.Left:
                    _left(m_Left);
                    break;
                default:
                    throw new BottomException();
            }

            return Return.Default;
        }

        /// <summary>
        ///     Calls the right action on the right element
        /// </summary>
        /// <param name="_right">The action to invoke for the right element</param>
        public Return MatchRight(System.Action<R> _right)
        {
            _right(Right);
            return Return.Default;
        }

        /// <summary>
        ///     Calls the left action on the left element
        /// </summary>
        /// <param name="_left">The action to invoke for the left element</param>
        public Return MatchLeft(System.Action<L> _left)
        {
            _left(Left);
            return Return.Default;
        }

        public override int GetHashCode()
        {
            // Hashes only the held element; a held null element hashes through the default
            // comparer. A default instance counts as not left and hashes m_Right.
            return IsLeft ? EqualityComparer<L>.Default.GetHashCode(m_Left) : EqualityComparer<R>.Default.GetHashCode(m_Right);
        }

        public override bool Equals(object _obj)
        {
            switch (_obj)
            {
                // Matched before L and R so that a boxed Either is compared side by side rather
                // than as a bare element.
                case Either<L, R> other:
                    return Equals(other);
                case L left:
                    // Calls Equals on the held element directly, so a null left element throws
                    // instead of returning false.
                    return IsLeft && m_Left.Equals(left);
                case R right:
                    return IsRight && m_Right.Equals(right);
                default:
                    return false;
            }
        }

        /// <summary>
        ///     Two values are equal if they hold the same side and their elements are equal.
        /// </summary>
        /// <param name="_other">The other value to compare to this instance</param>
        public bool Equals(Either<L, R> _other)
        {
            // Values holding different sides are never equal, even when both elements are equal.
            if (_other.State != State)
                return false;

            switch (State)
            {
                case EitherStatus.Right:
                    // EqualityComparer handles null elements, unlike the element-typed Equals
                    // overloads below.
                    return EqualityComparer<R>.Default.Equals(_other.m_Right, m_Right);
                case EitherStatus.Left:
                    return EqualityComparer<L>.Default.Equals(_other.m_Left, m_Left);
            }

            // Reached only when both states are neither side, so two default instances compare
            // equal.
            return true;
        }

        /// <summary>
        ///     Checks if the left element is held and is equal to _left
        /// </summary>
        /// <param name="_left">The value to compare the left element to</param>
        public bool Equals(L _left)
        {
            return IsLeft && m_Left.Equals(_left);
        }

        /// <summary>
        ///     Checks if the right element is held and is equal to _right
        /// </summary>
        /// <param name="_right">The value to compare the right element to</param>
        public bool Equals(R _right)
        {
            return IsRight && m_Right.Equals(_right);
        }

        /// <summary>
        /// Both operands are values, so == never sees a null Either; it only compares held sides
        /// and elements.
        /// </summary>
        public static bool operator ==(Either<L, R> _lhs, Either<L, R> _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        public static bool operator !=(Either<L, R> _lhs, Either<L, R> _rhs)
        {
            return !_lhs.Equals(_rhs);
        }

        /// <summary>
        /// With L and R the same type these overloads are ambiguous and a call will not compile.
        /// </summary>
        public static bool operator ==(Either<L, R> _lhs, L _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        public static bool operator !=(Either<L, R> _lhs, L _rhs)
        {
            return !_lhs.Equals(_rhs);
        }

        public static bool operator ==(Either<L, R> _lhs, R _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        public static bool operator !=(Either<L, R> _lhs, R _rhs)
        {
            return !_lhs.Equals(_rhs);
        }
    }
}
