/*
 * Wraps a single string name as a value type that compares, hashes and prints by that name, and
 * reads it from and writes it to an XML value through the IXmlValueSerialization contract.
 * Equality uses string ==, which compares ordinally, so names that differ only in case are
 * different view types, and two default instances with null names are equal.
 */
using System;
using System.Text;

namespace Selrodex.Core
{
    //*************************************************************************
    public struct ViewType : IEquatable<ViewType>, IXmlValueSerialization
    {
        //*********************************************************************
        public ViewType(string _name) => Name = _name;

        //*********************************************************************
        public ViewType(XmlValueData<string> _objectData) => Name = _objectData.Data;

        //*********************************************************************
        public string Name { get; }

        //*********************************************************************
        public override bool Equals(object _obj)
        {
            // Only a boxed ViewType can match; a plain string or null returns false even if its
            // text equals Name.
            if (_obj == null || _obj.GetType() != typeof(ViewType))
            {
                return false;
            }
            else
                return Equals((ViewType)_obj);
        }

        //*********************************************************************
        public override int GetHashCode() => Name?.GetHashCode() ?? 0;

        //*********************************************************************
        public override string ToString() => Name;

        //*********************************************************************
        public bool Equals(ViewType _other) => _other.Name == Name;

        //*********************************************************************
        public void GetValueData(XmlValueData<StringBuilder> _objectData)
        {
            // A null Name appends nothing, so it is written the same way as an empty name.
            _objectData.Data.Append(Name ?? string.Empty);
        }

        //*********************************************************************
        public static bool operator ==(ViewType _first, ViewType _second) => _first.Name == _second.Name;

        //*********************************************************************
        public static bool operator !=(ViewType _first, ViewType _second) => _first.Name != _second.Name;

        //*********************************************************************
        public static explicit operator ViewType(string _name) => new ViewType(_name);
    }
}
