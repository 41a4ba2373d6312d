/*
 * Wraps one value of type T, rejecting null at construction and exposing it read-only through
 * Data.
 */
using System;

namespace Selrodex.Core
{
    public class XmlValueData<T>
    {
        private T m_Data;
        public XmlValueData(T _data)
        {
            if (_data is null)
            {
                throw new ArgumentNullException("_data");
            }
            m_Data = _data;
        }
        public T Data => m_Data;
    }
}
