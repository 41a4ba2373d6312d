/*
 * Type-checked casts that yield default(T) instead of throwing when the value is not a T; a null
 * value never counts as a T.
 */
namespace Selrodex.Core
{
    public static class CastingHelper
    {
        public static T DynamicCast<T>(object _value)
        {
            return _value is T ? (T)_value : default(T);
        }

        public static bool DynamicCast<T>(object _value, out T _castedValue)
        {
            if (_value is T)
            {
                _castedValue = (T)_value;
                return true;
            }

            _castedValue = default(T);
            return false;
        }
    }
}
