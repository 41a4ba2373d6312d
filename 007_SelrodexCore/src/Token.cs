using System;
using System.Runtime.Serialization;
using System.Threading;

namespace Selrodex.Core
{
    /// <summary>
    /// A token for asynchronous operations.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct Token
    {
        #region Public methods overloads

        /// <summary>
        /// Equality operator
        /// </summary>
        /// <param name="_t1">Token 1</param>
        /// <param name="_t2">Token 2</param>
        /// <returns>True if equals.</returns>
        public static bool operator ==(Token _t1, Token _t2)
        {
            return (_t1.m_Value == _t2.m_Value);
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        /// <param name="_t1">Token 1</param>
        /// <param name="_t2">Token 2</param>
        /// <returns>True if not equal</returns>
        public static bool operator !=(Token _t1, Token _t2)
        {
            return !(_t1.m_Value == _t2.m_Value);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Token"/> is equal to this instance.
        /// </summary>
        /// <param name="_obj">The <see cref="Object"/> to compare this instance with.</param>
        /// <returns>True if both are egal.</returns>
        public override bool Equals(object _obj)
        {
            if (!(_obj is Token))
                return false;
            return this == (Token)_obj;
        }

        /// <summary>
        /// Computes the hash code of the token.
        /// </summary>
        /// <returns>A hash code.</returns>
        public override int GetHashCode()
        {
            // Equal tokens share a value, so the value itself is a consistent hash.
            return m_Value;
        }

        /// <summary>
        /// Implicit convert to a bool.
        /// </summary>
        /// <param name="_t1">A token</param>
        /// <returns>A bool</returns>
        public static implicit operator bool(Token _t1)
        {
            // Lets a token be tested directly, as in if (token), with the same result as IsValid.
            return _t1.m_Value != 0;
        }

        /// <summary>
        /// Implicit convert to an int.
        /// </summary>
        /// <param name="_t1">A token</param>
        /// <returns>An int</returns>
        public static implicit operator int(Token _t1)
        {
            return _t1.m_Value;
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Create a new atomic increment token.
        /// </summary>
        /// <returns>Create a new token.</returns>
        public static Token Create()
        {
            // Interlocked.Increment returns the new value, so 1 is subtracted: the first call
            // yields 3333456 and leaves the counter at 3333457. Past int.MaxValue the counter
            // wraps to negative values.
            return new Token(Interlocked.Increment(ref m_NextValue) - 1);
        }

        /// <summary>
        /// Create a new token by offering the int.
        /// </summary>
        /// <param name="_value">Value provided to create the token.</param>
        /// <returns>Create a new token.</returns>
        public static Token Create(int _value)
        {
            // No check is made: Create(0) gives an invalid token, and the value may equal one
            // produced by the counter.
            return new Token(_value);
        }

        /// <summary>
        /// Create an invalid token.
        /// </summary>
        /// <returns>Create an invalid token.</returns>
        public static Token CreateInvalid()
        {
            // default(Token) also holds 0, so an unassigned Token is invalid as well.
            return new Token(0);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets a value to know if the token is valid.
        /// </summary>
        /// <returns>True if the token is valid.</returns>
        public bool IsValid()
        {
            return m_Value != 0;
        }

        /// <summary>
        /// Inherited ToString
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return m_Value.ToString();
        }

        #endregion

        #region Private ctors

        private Token(int _Value)
        {
            m_Value = _Value;
        }

        #endregion

        #region Private data member

        /// <summary>
        /// Counter start for this process. Static fields are not serialized, so a token
        /// deserialized from another process can equal one created locally.
        /// </summary>
        private static int m_NextValue = 3333456;
        [DataMember] private int m_Value;

        #endregion
    }
}
