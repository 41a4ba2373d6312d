/*
 * Holds one value in a mutable public field, so every holder of the instance shares changes.
 */
namespace Selrodex.Core
{
    public class ValueByRef<T>
    {
        public T Value;

        //***************************************************************************
        public ValueByRef(T value)
        {
            Value = value;
        }
    }
}
