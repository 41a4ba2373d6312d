/*
 * Provides lightweight tokens compared by a single int value; Create hands out fresh values from
 * one static counter shared by all callers, stepped atomically so concurrent calls get different
 * tokens.
 */
using System;
using System.Threading;

namespace Selrodex.Core
{
    public struct ActionToken : IEquatable<ActionToken>
    {
        /// <summary>
        /// Create increments before returning, so its first token is 1 and it does not produce
        /// Invalid's 0.
        /// </summary>
        public static readonly ActionToken Invalid = new ActionToken(0);
        private static int m_NextValue = 0;

        private readonly int m_Value;

        private ActionToken(int _value) => m_Value = _value;

        public override bool Equals(object _obj) => _obj is ActionToken && this == (ActionToken)_obj;
        public override int GetHashCode() => m_Value.GetHashCode();
        public bool Equals(ActionToken _other) => this == _other;
        public static ActionToken Create() => new ActionToken(Interlocked.Increment(ref m_NextValue));

        public static bool operator ==(ActionToken _first, ActionToken _second) => _first.m_Value == _second.m_Value;
        public static bool operator !=(ActionToken _first, ActionToken _second) => !(_first == _second);
    }

}
