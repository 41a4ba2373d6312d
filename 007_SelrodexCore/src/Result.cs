namespace Selrodex.Core
{
    public readonly struct Result<T> : System.IEquatable<Result<T>>
    {
        /// <summary>
        /// False for default(Result&lt;T&gt;), so an empty result counts as an error whose Id and
        /// Message are null.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly bool m_IsSuccess;

        private readonly T m_Value;

        private readonly ResultError m_Error;

        /// <summary>
        ///     Constructs a successful value.
        /// </summary>
        /// <param name="_value"></param>
        internal Result(T _value)
        {
            m_IsSuccess = true;
            m_Value = _value;
            m_Error = default;
        }

        /// <summary>
        ///     Constructs an error value
        /// </summary>
        /// <param name="_error"></param>
        internal Result(ResultError _error)
        {
            m_IsSuccess = false;
            m_Value = default;
            m_Error = _error;
        }

        /// <summary>
        ///     Indicates whether the result is a success or not
        /// </summary>
        public bool IsSuccess => m_IsSuccess;

        /// <summary>
        ///     Indicates whether the result is an error or not
        /// </summary>
        public bool IsError => !IsSuccess;

        /// <summary>
        ///     Gets the value of the result. If the result is an error, an exception is thrown instead.
        /// </summary>
        public T Value
        {
            get
            {
                if (!IsSuccess) throw new System.InvalidOperationException("The result is not successful.");
                return m_Value;
            }
        }

        /// <summary>
        ///     Gets the error of the result. If the result is a success, an exception is thrown instead.
        /// </summary>
        public ResultError Error
        {
            get
            {
                if (!IsError) throw new System.InvalidOperationException("The result is not an error.");
                return m_Error;
            }
        }

        /// <summary>
        ///     Calls the success action if the result is in success, otherwise calls the error one.
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        /// <param name="_error">The action to invoke in case of error</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U Match<U>(System.Func<T, U> _success, System.Func<ResultError, U> _error)
        {
            // Reads through the checked getters; the branch guarantees neither one throws.
            return IsSuccess ? _success(Value) : _error(Error);
        }

        /// <summary>
        ///     Calls the success action if the result is in success
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U MatchSuccess<U>(System.Func<T, U> _success)
        {
            // Throws InvalidOperationException through Value when the result is an error, so the
            // function never runs.
            return _success(Value);
        }

        /// <summary>
        ///     Calls the error action if the result is in error
        /// </summary>
        /// <param name="_error">The action to invoke in case of error</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U MatchError<U>(System.Func<ResultError, U> _error)
        {
            // Throws InvalidOperationException through Error when the result is a success.
            return _error(Error);
        }

        /// <summary>
        ///     Calls the success action if the result is a success, returns _defaultValue otherwise
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        /// <param name="_defaultValue">The default value returned if the result is not a success</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U MatchSuccess<U>(System.Func<T, U> _success, U _defaultValue)
        {
            // The default value is evaluated by the caller even when the result is a success.
            return IsSuccess ? _success(Value) : _defaultValue;
        }

        /// <summary>
        ///     Calls the error action if the result is in error, returns _defaultValue otherwise
        /// </summary>
        /// <param name="_error">The action to invoke in case of error</param>
        /// <param name="_defaultValue">The default value returned if the result is not an error</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U MatchError<U>(System.Func<ResultError, U> _error, U _defaultValue)
        {
            return IsError ? _error(Error) : _defaultValue;
        }

        /// <summary>
        ///     Calls the success action if the result is in success, otherwise calls the error one.
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        /// <param name="_error">The action to invoke in case of error</param>
        public Return Match(System.Action<T> _success, System.Action<ResultError> _error)
        {
            // Exactly one of the two actions runs; the returned Return lets the call sit in an
            // expression.
            if (IsSuccess)
                _success(Value);
            else
                _error(Error);
            return Return.Default;
        }

        /// <summary>
        ///     Calls the success action if the result is in success
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        public Return MatchSuccess(System.Action<T> _success)
        {
            _success(Value);
            return Return.Default;
        }

        /// <summary>
        ///     Calls the error action if the result is in error
        /// </summary>
        /// <param name="_error">The action to invoke in case of error</param>
        public Return MatchError(System.Action<ResultError> _error)
        {
            _error(Error);
            return Return.Default;
        }

        public override bool Equals(object _obj)
        {
            switch (_obj)
            {
                case Result<T> r:
                    return Equals(r);
                // A bare T counts as equal to a success holding an equal value, so Equals is not
                // symmetric with T.Equals.
                case T v:
                    return Equals(v);
                default:
                    return false;
            }
        }

        public override int GetHashCode()
        {
            // A success holding null and an error with a null Id, Empty included, hash to zero;
            // errors hash by Id, matching Equals.
            return IsSuccess ? System.Collections.Generic.EqualityComparer<T>.Default.GetHashCode(Value) : (Error.Id?.GetHashCode() ?? 0);
        }

        /// <summary>
        ///     Comparison of the results. Two success are equal if their inner values are equal. Two error are equal if their ids
        ///     are equal. A success and an error are always unequal. Two results are equal if the two rules about the inner
        ///     values are true.
        /// </summary>
        /// <param name="_other">The other result to compare to this instance</param>
        public bool Equals(Result<T> _other)
        {
            // Compares the held values through the default comparer, so a success holding null
            // compares rather than throwing.
            if (IsSuccess && _other.IsSuccess)
                return System.Collections.Generic.EqualityComparer<T>.Default.Equals(Value, _other.Value);
            // Errors compare by Id only; two errors with different messages but the same Id are
            // equal.
            return IsError && _other.IsError && Error.Equals(_other.Error);
        }

        /// <summary>
        ///     Checks if the result is a success and the inner value is equal to _value
        /// </summary>
        /// <param name="_value">The value to compare the inner value to</param>
        public bool Equals(T _value)
        {
            return IsSuccess && System.Collections.Generic.EqualityComparer<T>.Default.Equals(Value, _value);
        }

        /// <summary>
        ///     Checks if the result is an error and the id is equal to _error.Id
        /// </summary>
        /// <param name="_error">The value to compare the error identifier to</param>
        public bool Equals(ResultError _error)
        {
            // Compares by error Id only, never by message.
            return IsError && Error.Equals(_error);
        }

        /// <summary>
        ///     Checks equality between a result and another result.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the == operator</param>
        /// <param name="_rhs">The right-hand side of the == operator</param>
        public static bool operator ==(Result<T> _lhs, Result<T> _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks inequality between a result and another result.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the != operator</param>
        /// <param name="_rhs">The right-hand side of the != operator</param>
        public static bool operator !=(Result<T> _lhs, Result<T> _rhs)
        {
            return !_lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks equality between a result and a value. True if the result is a success and the inner value is equal to the
        ///     value.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the == operator</param>
        /// <param name="_rhs">The right-hand side of the == operator</param>
        public static bool operator ==(Result<T> _lhs, T _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks inequality between a result and a value. True if the result is an error or the inner value is different than
        ///     the value
        /// </summary>
        /// <param name="_lhs">The left-hand side of the != operator</param>
        /// <param name="_rhs">The right-hand side of the != operator</param>
        public static bool operator !=(Result<T> _lhs, T _rhs)
        {
            return !_lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks equality between a result and an error. True if the result is an error and the error id are equal.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the == operator</param>
        /// <param name="_rhs">The right-hand side of the == operator</param>
        public static bool operator ==(Result<T> _lhs, ResultError _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks inequality between a result and an error. True if the result is a success or the result error id is
        ///     different that the given error id.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the != operator</param>
        /// <param name="_rhs">The right-hand side of the != operator</param>
        public static bool operator !=(Result<T> _lhs, ResultError _rhs)
        {
            return !_lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Converts the value to a success
        /// </summary>
        /// <param name="_value">the value to convert to success</param>
        /// <returns>a success containing the given value</returns>
        public static implicit operator Result<T>(T _value)
        {
            // With T being ResultError these conversions are ambiguous and a call will not
            // compile.
            return new Result<T>(_value);
        }

        /// <summary>
        ///     Converts the value to an error
        /// </summary>
        /// <param name="_error">the value to convert into an error</param>
        /// <returns>an error containing the given value</returns>
        public static implicit operator Result<T>(ResultError _error)
        {
            return new Result<T>(_error);
        }
    }

    public readonly struct Result<T, E> : System.IEquatable<Result<T, E>>
    {
        /// <summary>
        /// False for a default instance, which therefore reads as an error holding a default
        /// ResultError&lt;E&gt;.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly bool m_IsSuccess;

        private readonly T m_Value;

        private readonly ResultError<E> m_Error;

        /// <summary>
        ///     Constructs a successful value.
        /// </summary>
        /// <param name="_value"></param>
        internal Result(T _value)
        {
            m_IsSuccess = true;
            m_Value = _value;
            m_Error = default;
        }

        /// <summary>
        ///     Constructs an error value
        /// </summary>
        /// <param name="_error"></param>
        internal Result(ResultError<E> _error)
        {
            m_IsSuccess = false;
            m_Value = default;
            m_Error = _error;
        }

        /// <summary>
        ///     Indicates whether the result is a success or not
        /// </summary>
        public bool IsSuccess => m_IsSuccess;

        /// <summary>
        ///     Indicates whether the result is an error or not
        /// </summary>
        public bool IsError => !IsSuccess;

        /// <summary>
        ///     Gets the value of the result. If the result is an error, an exception is thrown instead.
        /// </summary>
        public T Value
        {
            get
            {
                if (!IsSuccess) throw new System.InvalidOperationException("The result is not successful.");
                return m_Value;
            }
        }

        /// <summary>
        ///     Gets the error of the result. If the result is a success, an exception is thrown instead.
        /// </summary>
        public ResultError<E> Error
        {
            get
            {
                if (!IsError) throw new System.InvalidOperationException("The result is not an error.");
                return m_Error;
            }
        }

        /// <summary>
        ///     Calls the success action if the result is in success, otherwise calls the error one.
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        /// <param name="_error">The action to invoke in case of error</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U Match<U>(System.Func<T, U> _success, System.Func<ResultError<E>, U> _error)
        {
            return IsSuccess ? _success(Value) : _error(Error);
        }

        /// <summary>
        ///     Calls the success action if the result is in success
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U MatchSuccess<U>(System.Func<T, U> _success)
        {
            return _success(Value);
        }

        /// <summary>
        ///     Calls the error action if the result is in error
        /// </summary>
        /// <param name="_error">The action to invoke in case of error</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U MatchError<U>(System.Func<ResultError<E>, U> _error)
        {
            return _error(Error);
        }

        /// <summary>
        ///     Calls the success action if the result is a success, returns _defaultValue otherwise
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        /// <param name="_defaultValue">The default value returned if the result is not a success</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U MatchSuccess<U>(System.Func<T, U> _success, U _defaultValue)
        {
            return IsSuccess ? _success(Value) : _defaultValue;
        }

        /// <summary>
        ///     Calls the error action if the result is in error, returns _defaultValue otherwise
        /// </summary>
        /// <param name="_error">The action to invoke in case of error</param>
        /// <param name="_defaultValue">The default value returned if the result is not an error</param>
        /// <typeparam name="U">The return type of the actions</typeparam>
        public U MatchError<U>(System.Func<ResultError<E>, U> _error, U _defaultValue)
        {
            return IsError ? _error(Error) : _defaultValue;
        }

        /// <summary>
        ///     Calls the success action if the result is in success, otherwise calls the error one.
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        /// <param name="_error">The action to invoke in case of error</param>
        public Return Match(System.Action<T> _success, System.Action<ResultError<E>> _error)
        {
            if (IsSuccess)
                _success(Value);
            else
                _error(Error);
            return Return.Default;
        }

        /// <summary>
        ///     Calls the success action if the result is in success
        /// </summary>
        /// <param name="_success">The action to invoke in case of success</param>
        public Return MatchSuccess(System.Action<T> _success)
        {
            _success(Value);
            return Return.Default;
        }

        /// <summary>
        ///     Calls the error action if the result is in error
        /// </summary>
        /// <param name="_error">The action to invoke in case of error</param>
        public Return MatchError(System.Action<ResultError<E>> _error)
        {
            _error(Error);
            return Return.Default;
        }

        public override bool Equals(object _obj)
        {
            switch (_obj)
            {
                case Result<T, E> o:
                    return Equals(o);
                // Accepts a successful Result<T> by comparing its value; an error Result<T> is never
                // equal.
                case Result<T> r:
                    return r.IsSuccess && Equals(r.Value);
                case T v:
                    return Equals(v);
                default:
                    return false;
            }
        }

        public override int GetHashCode()
        {
            // A success holding null and an error whose Id is a null reference hash to zero.
            return IsSuccess ? System.Collections.Generic.EqualityComparer<T>.Default.GetHashCode(Value) : System.Collections.Generic.EqualityComparer<E>.Default.GetHashCode(Error.Id);
        }

        /// <summary>
        ///     Comparison of the results. Two success are equal if their inner values are equal. Two error are equal if their ids
        ///     are equal. A success and an error are always unequal. Two results are equal if the two rules about the inner
        ///     values are true.
        /// </summary>
        /// <param name="_other">The other result to compare to this instance</param>
        public bool Equals(Result<T, E> _other)
        {
            if (IsSuccess && _other.IsSuccess)
                return System.Collections.Generic.EqualityComparer<T>.Default.Equals(Value, _other.Value);
            // Errors compare by Id only through ResultError<E>.Equals, ignoring the message.
            return IsError && _other.IsError && Error.Equals(_other.Error);
        }

        /// <summary>
        ///     Checks if the result is a success and the inner value is equal to _value
        /// </summary>
        /// <param name="_value">The value to compare the inner value to</param>
        public bool Equals(T _value)
        {
            return IsSuccess && System.Collections.Generic.EqualityComparer<T>.Default.Equals(Value, _value);
        }

        /// <summary>
        ///     Checks if the result is an error and the id is equal to _error.Id
        /// </summary>
        /// <param name="_error">The value to compare the error identifier to</param>
        public bool Equals(ResultError<E> _error)
        {
            return IsError && Error.Equals(_error);
        }

        /// <summary>
        ///     Checks equality between a result and another result.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the == operator</param>
        /// <param name="_rhs">The right-hand side of the == operator</param>
        public static bool operator ==(Result<T, E> _lhs, Result<T, E> _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks inequality between a result and another result.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the != operator</param>
        /// <param name="_rhs">The right-hand side of the != operator</param>
        public static bool operator !=(Result<T, E> _lhs, Result<T, E> _rhs)
        {
            return !_lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks equality between a result and a value. True if the result is a success and the inner value is equal to the
        ///     value.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the == operator</param>
        /// <param name="_rhs">The right-hand side of the == operator</param>
        public static bool operator ==(Result<T, E> _lhs, T _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks inequality between a result and a value. True if the result is an error or the inner value is different than
        ///     the value
        /// </summary>
        /// <param name="_lhs">The left-hand side of the != operator</param>
        /// <param name="_rhs">The right-hand side of the != operator</param>
        public static bool operator !=(Result<T, E> _lhs, T _rhs)
        {
            return !_lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks equality between a result and an error. True if the result is an error and the error id are equal.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the == operator</param>
        /// <param name="_rhs">The right-hand side of the == operator</param>
        public static bool operator ==(Result<T, E> _lhs, ResultError<E> _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks inequality between a result and an error. True if the result is a success or the result error id is
        ///     different that the given error id.
        /// </summary>
        /// <param name="_lhs">The left-hand side of the != operator</param>
        /// <param name="_rhs">The right-hand side of the != operator</param>
        public static bool operator !=(Result<T, E> _lhs, ResultError<E> _rhs)
        {
            return !_lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Converts the value to a success
        /// </summary>
        /// <param name="_value">the value to convert to success</param>
        /// <returns>a success containing the given value</returns>
        public static implicit operator Result<T, E>(T _value)
        {
            return new Result<T, E>(_value);
        }

        /// <summary>
        ///     Converts the value to an error
        /// </summary>
        /// <param name="_error">the value to convert into an error</param>
        /// <returns>an error containing the given value</returns>
        public static implicit operator Result<T, E>(ResultError<E> _error)
        {
            return new Result<T, E>(_error);
        }

        /// <summary>
        ///     Converts the value to a success
        /// </summary>
        /// <param name="_result">the value to convert to success</param>
        /// <returns>a success containing the given value</returns>
        public static implicit operator Result<T, E>(Result<T> _result)
        {
            // Only a successful Result<T> converts; an error one throws InvalidOperationException
            // in Value, since a string-keyed error has no E identifier.
            return new Result<T, E>(_result.Value);
        }
    }

    /// <summary>
    /// Factory methods for building results without calling the internal constructors.
    /// </summary>
    public static class Result
    {
        public static Result<T> Success<T>(T _value)
        {
            return new Result<T>(_value);
        }

        public static Result<T, E> Success<T, E>(T _value)
        {
            return new Result<T, E>(_value);
        }

        public static Result<T> Error<T>(ResultError _error)
        {
            return new Result<T>(_error);
        }

        public static Result<T, E> Error<T, E>(ResultError<E> _error)
        {
            return new Result<T, E>(_error);
        }

        public static Result<T> Error<T>(string _id, string _message)
        {
            // Relies on the implicit conversion from ResultError to Result<T>.
            return new ResultError(_id, _message);
        }

        public static Result<T, E> Error<T, E>(E _id, string _message)
        {
            return new ResultError<E>(_id, _message);
        }

        /// <summary>
        /// Returns an error value whose ResultError has null Id and Message, not a success.
        /// </summary>
        public static Result<T> Empty<T>()
        {
            return new Result<T>();
        }

        public static Result<T, E> Empty<T, E>()
        {
            return new Result<T, E>();
        }
    }
}
