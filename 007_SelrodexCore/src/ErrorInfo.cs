/*
 * Holds an error code and message as an immutable value that is compared by both fields. Empty,
 * built from default(T) and an empty string, stands for no error.
 */
using System;

namespace Selrodex.Core
{
    // Use to store errors (generic)
    public class ErrorInfo<T> : IEquatable<ErrorInfo<T>>
    {
        public ErrorInfo() : this(default(T), string.Empty)
        {
        }

        public ErrorInfo(T _code, string _message)
        {
            Code = _code;
            // A null message becomes empty, so Message is never null and equality and hashing need
            // no null check for it.
            Message = _message ?? string.Empty;
        }

        public T Code { get; }

        public string Message { get; }

        #region object overloads

        public override bool Equals(object _obj)
        {
            return _obj != null && GetType() == _obj.GetType() && Equals((ErrorInfo<T>)_obj);
        }

        /// <summary>
        /// The hash is computed on the first call and then reused. Both properties are get-only.
        /// </summary>
        private int? m_HashCode = null;
        public override int GetHashCode()
        {
            if (!m_HashCode.HasValue)
            {
                m_HashCode = Utilities.CombineHashCodes(
                    Code == null ? 0 : Code.GetHashCode(),
                    Message.GetHashCode());
            }
            return m_HashCode.Value;
        }

        public bool Equals(ErrorInfo<T> _other)
        {
            return _other != null
                && Equals(_other.Code, Code) 
                && _other.Message == Message;
        }

        #endregion

        // Static properties and functions

        public static readonly ErrorInfo<T> Empty = new ErrorInfo<T>();

        public static bool IsNullOrEmpty(ErrorInfo<T> _item)
        {
            // Equality is by value, so any instance with the default code and an empty message
            // counts as empty, for example new ErrorInfo<int>(0, null).
            return _item == null || ErrorInfo<T>.Empty.Equals(_item);
        }
    }
}
