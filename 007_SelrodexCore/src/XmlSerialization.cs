using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Selrodex.Core
{
	/// <summary>
	/// Provides the methods that can read and write the Xml serializable objects.
	/// </summary>
	public static class XmlSerialization
	{
		/// <summary>
		/// Gets the flags used when dynamically looking for an IXmlSerialization constructor.
		/// </summary>
		private const BindingFlags XmlDeserializationConstructorBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		private static readonly string XmlSchemaInstanceNamespace = "http://www.w3.org/2001/XMLSchema-instance";
		private static readonly string XmlNilAttributeName = "nil";
		public static readonly string TypeAssemblyQualifiedNameAttributeName = "TypeAssemblyQualifiedName";

		/// <summary>
		/// Gets the argument types of the IXmlSerialization deserialization constructor.
		/// </summary>
		private static readonly Type[] XmlDeserializationConstructorArgumentTypes = new Type[] { typeof(XmlElement), typeof(XmlSerializationContext) };

		/// <summary>
		/// Gets the flags used when dynamically looking for an IXmlValueSerialization constructor.
		/// </summary>
		private const BindingFlags XmlValueDeserializationConstructorBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// Gets the argument types of the IXmlValueSerialization deserialization constructor.
		/// </summary>
		private static readonly Type[] XmlValueDeserializationConstructorArgumentTypes = new Type[] { typeof(XmlValueData<string>) };

		/// <summary>
		/// Gets whether the specified type is supported by the <see cref="XmlSerialization"/> class.
		/// </summary>
		/// <param name="_type">The <see cref="Type"/> to verify. Cannot be null.</param>
		/// <returns>True if the specified type is supported. Otherwise, False.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="_type"/> is a null reference (Nothing in Visual Basic).</exception>
		public static bool IsTypeSupported(Type _type)
		{
			if (_type == null)
				throw new ArgumentNullException("_type");
			return IsSerializedAsReadableString(_type, true) || IsXmlSerializable(_type) || IsBinary64Serializable(_type);
		}

		/// <summary>
		/// Gets the default Xml writer settings.
		/// </summary>
		/// <returns>The default writer settings.</returns>
		public static XmlWriterSettings GetDefaultSettings()
		{
			return new XmlWriterSettings()
			{
				Indent = true,
				IndentChars = "  ",
				CloseOutput = true
			};
		}

		/// <summary>
		/// Initializes an Xml writer with the default formatting.
		/// </summary>
		/// <param name="_writer"></param>
		public static void InitializeFormatting(this XmlTextWriter _writer)
		{
			_writer.Formatting = Formatting.Indented;
			_writer.IndentChar = ' ';
			_writer.Indentation = 2;
		}

		/// <summary>
		/// Serializes the contents of this <see cref="XmlNode"/> to its <see cref="String"/> representation.
		/// </summary>
		/// <param name="_node">Xml element to serialize to a <see cref="String"/>.</param>
		/// <returns>Xml representation of the contents of this node.</returns>
		public static string SerializeToString(this XmlNode _node)
		{
			using (StringWriter stringWriter = new StringWriter())
			{
				using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
				{
					xmlWriter.InitializeFormatting();
					_node.WriteContentTo(xmlWriter);
				}

				return stringWriter.ToString();
			}
		}

		/// <summary>
		/// Gets the information of the object.
		/// </summary>
		/// <param name="_object">Object to inspect.</param>
		/// <returns>The XmlSerializationInfo corresponding to the object.</returns>
		/// <remarks>
		///	<para>
		///	If the object's type cannot be determined, SerializationKind will be set to Unknown.
		///	</para>
		/// </remarks>
		public static XmlSerializationInfo GetXmlSerializationInfo(object _object)
		{
			XmlSerializationInfo info = new XmlSerializationInfo();

			if (_object != null)
			{
				// Try to find the right kind of serialization.
				Type objectType = _object.GetType();
				if (IsSerializedAsReadableString(objectType, true))
				{
					info.SerializationKind = XmlSerializationKind.ReadableString;
				}
				else if (IsXmlSerializable(objectType))
				{
					info.SerializationKind = XmlSerializationKind.XmlSerializable;
				}
				else if (IsBinary64Serializable(objectType))
				{
					info.SerializationKind = XmlSerializationKind.Binary64;
				}
				else
				{
					info.SerializationKind = XmlSerializationKind.Unknown;
				}
				info.RootType = objectType;
			}
			else
			{
				info.IsNull = true;
			}

			return info;
		}

		/// <summary>
		///	Gets the debug output string (Xml string) for a specific IXmlSerialization root object.
		/// </summary>
		/// <param name="_object">The object for which to get the Xml deserialization info. If null, there will be no output.</param>
		/// <returns>The debug string.</returns>
		public static string GetDebugOutputString(IXmlSerialization _object)
		{
			return GetDebugOutputString(_object, null);
		}

		/// <summary>
		///	Gets the debug output string (Xml string) for a specific IXmlSerialization root object.
		/// </summary>
		/// <param name="_object">The object for which to get the Xml deserialization info. If null, there will be no output.</param>
		/// <param name="_context">The optional serialization context to use for serialization.</param>
		/// <returns>The debug string.</returns>
		public static string GetDebugOutputString(IXmlSerialization _object, XmlSerializationContext _context)
		{
			if (_object == null)
			{
				return string.Empty;
			}

			XmlDocument document = new XmlDocument();
			XmlElement element = document.CreateElement("Root");
			document.AppendChild(element);
			_object.GetObjectData(element, _context);
			return XElement.Parse(element.OuterXml).ToString();
		}

		/// <summary>
		/// Gets the information of the object.
		/// </summary>
		/// <param name="_objectData">Xml object to inspect. Can be null.</param>
		/// <param name="_context">Serialization context.</param>
		/// <exception cref="System.TypeLoadException">The type information of the object is invalid.</exception>
		/// <returns>The XmlSerializationInfo corresponding to the object data.</returns>
		/// <remarks>
		///	<para>
		///	If the object's type cannot be determined, IsNull will be set to True.
		///	</para>
		/// </remarks>
		public static XmlSerializationInfo GetXmlDeserializationInfo(XmlElement _objectData, XmlSerializationContext _context)
		{
			XmlSerializationInfo info = new XmlSerializationInfo();

			// Check the object state.
			XmlObjectState state = GetObjectInfo(_objectData);
			if (state == XmlObjectState.ObjectDataIsNull || state == XmlObjectState.XmlNil)
			{
				info.IsNull = true;
				return info;
			}

			// Determine object type. First attempt to use the root type from the context.
			// If it is not set, try getting it from the object data.
			Type objectType = _context?.RootType;

			if (objectType == null)
			{
				objectType = GetStoredType(_objectData);
				if (objectType == null)
				{
					info.IsNull = true;
					return info;
				}
			}

			if (IsSerializedAsReadableString(objectType, true))
			{
				if (state == XmlObjectState.InnerTextIsEmpty)
				{
					info.IsNull = true;
					return info;
				}

				info.RootType = objectType;
				info.SerializationKind = XmlSerializationKind.ReadableString;
			}
			else if (IsXmlSerializable(objectType))
			{
				info.RootType = objectType;
				info.SerializationKind = XmlSerializationKind.XmlSerializable;
			}
			else if (IsBinary64Serializable(objectType))
			{
				if (state == XmlObjectState.InnerTextIsEmpty)
				{
					info.IsNull = true;
					return info;
				}

				info.RootType = objectType;
				info.SerializationKind = XmlSerializationKind.Binary64;
			}

			return info;
		}

		/// <summary>
		/// Gets the type from an xml element in a static manner.
		/// </summary>
		/// <param name="_objectData">The serialized object data.</param>
		/// <exception cref="System.TypeLoadException">The type information of the object is invalid.</exception>
		/// <returns>The correct <see cref="Type"/> or null if it cannot be determined.</returns>
		public static Type GetStoredType(XmlElement _objectData)
		{
			return GetStoredType(_objectData, false, false);
		}

		/// <summary>
		/// Gets the type from an xml element.
		/// </summary>
		/// <param name="_objectData">The serialized object data.</param>
		/// <param name="_typeInfoRequired">True indicates that null is not expected and an exception will be thrown if the type cannot be determined.</param>
		/// <param name="_throwTypeError">True specifying whether an exception must be thrown in case the type cannot be fully resolved or if it exists but an error occurred during dynamic loading.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="_typeInfoRequired"/> is True and the type information could not be determined.</exception>
		/// <exception cref="System.TypeLoadException">The type information of the object is invalid.</exception>
		/// <returns>The correct <see cref="Type"/> or null if it cannot be determined.</returns>
		public static Type GetStoredType(XmlElement _objectData, bool _typeInfoRequired, bool _throwTypeError)
		{
			if (_objectData == null)
			{
				if (_typeInfoRequired)
				{
					throw new ArgumentNullException("_objectData");
				}

				return null;
			}

			string attribute = GetXmlAttributeValue(_objectData, TypeAssemblyQualifiedNameAttributeName, null);
			return GetStoredType(attribute, _typeInfoRequired, _throwTypeError);
		}

		/// <summary>
		/// Gets the type from its qualified name.
		/// </summary>
		/// <param name="_typeAssemblyQualifiedName">Qualified name of the type. Can be null.</param>
		/// <exception cref="System.TypeLoadException">The type information of the object is invalid.</exception>
		/// <returns>The deserialized <see cref="Type"/>.</returns>
		public static Type GetStoredType(string _typeAssemblyQualifiedName)
		{
			return GetStoredType(_typeAssemblyQualifiedName, false, false);
		}

		/// <summary>
		/// Gets the type from its qualified name.
		/// </summary>
		/// <param name="_typeAssemblyQualifiedName">Qualified name of the type. Can be null.</param>
		/// <param name="_typeInfoRequired">True specifying whether an exception must be thrown in case the type data is null. False by default.</param>
		/// <param name="_throwTypeError">True specifying whether an exception must be thrown in case the type cannot be fully resolved or if it exists but an error occurred during dynamic loading.</param>
		/// <exception cref="System.ArgumentException"><paramref name="_typeInfoRequired"/> is True and the type information could not be determined.</exception>
		/// <exception cref="System.TypeLoadException">The type information of the object is invalid.</exception>
		/// <returns>The deserialized type.</returns>
		public static Type GetStoredType(string _typeAssemblyQualifiedName, bool _typeInfoRequired, bool _throwTypeError)
		{
			return GetStoredTypeStatic(_typeAssemblyQualifiedName, _typeInfoRequired, _throwTypeError) ?? GetStoredTypeDynamically(_typeAssemblyQualifiedName);
		}

		private static readonly string ReplacementChar = string.Format("{0}", (char)0xFFFD);
		private static readonly Regex InvalidXMLChars = new Regex(
		  @"(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]|[\uD800-\uDBFF](?![\uDC00-\uDFFF])|[\x00-\x08\x0B\x0C\x0E-\x1F\x7F-\x9F\uFEFF\uFFFE\uFFFF]",
		  RegexOptions.Compiled);

		/// <summary>
		/// remove all invalid XML characters from a string include:
		///     1) broken Unicode into esacped charaters
		///     2) Unicode nonchracters
		///     3) control characters
		/// </summary>
		private static string RemoveInvalidXMLChars(string _text)
		{
			if (string.IsNullOrEmpty(_text)) return string.Empty;
			return InvalidXMLChars.Replace(_text, ReplacementChar);
		}

		/// <summary>
		/// Gets the value as a readable string.
		/// </summary>
		/// <param name="_value">Value to convert.</param>
		/// <returns>The string version of the object value.</returns>
		public static string GetValueAsString(object _value)
		{
			switch (_value)
			{
				case null:
					return string.Empty;
				case sbyte v:
					return XmlConvert.ToString(v);
				case short v:
					return XmlConvert.ToString(v);
				case int v:
					return XmlConvert.ToString(v);
				case long v:
					return XmlConvert.ToString(v);
				case byte v:
					return XmlConvert.ToString(v);
				case ushort v:
					return XmlConvert.ToString(v);
				case uint v:
					return XmlConvert.ToString(v);
				case ulong v:
					return XmlConvert.ToString(v);
				case float v:
					return XmlConvert.ToString(v);
				case double v:
					return XmlConvert.ToString(v);
				case char v:
					return RemoveInvalidXMLChars(XmlConvert.ToString(v));
				case decimal v:
					return XmlConvert.ToString(v);
				case string v:
					return RemoveInvalidXMLChars(v);
				case bool v:
					return XmlConvert.ToString(v);
				case TimeSpan v:
					return XmlConvert.ToString(v);
				case DateTime v:
					return XmlConvert.ToString(v, XmlDateTimeSerializationMode.RoundtripKind);
				case Guid v:
					return v.ToString("B");
				case IPAddress v:
					return v.ToString();
				case Type v:
					return v.AssemblyQualifiedName;
			}

			if (_value is IXmlValueSerialization valueSerializable)
			{
				XmlValueData<StringBuilder> data = new XmlValueData<StringBuilder>(new StringBuilder());
				valueSerializable.GetValueData(data);
				return data.Data.ToString();
			}
			else
			{
				Type type = _value.GetType();

				if (type.IsEnum)
				{
					string enumValue = Enum.GetName(type, _value);
					if (string.IsNullOrEmpty(enumValue))
						throw new ArgumentException(string.Format("The value specified is not supported by the type '{0}'.", _value.GetType().FullName));

					return enumValue;
				}
				else
				{
					TypeConverter converter = TypeDescriptor.GetConverter(type);

					if (converter != null && converter.CanConvertTo(typeof(string)))
					{
						return converter.ConvertToInvariantString(_value);
					}
					else
					{
						throw new NotSupportedException("The type \"" + type.FullName + "\" is not a supported value type.");
					}
				}
			}
		}

		/// <summary>
		/// Gets a value specified in a string object.
		/// </summary>
		/// <param name="_value">Value to parse.</param>
		/// <param name="_objectType">The type of the object contained in the string.</param>
		/// <returns>The created object.</returns>
		public static object GetStringAsValue(string _value, Type _objectType)
		{
			if (_objectType == null)
			{
				throw new ArgumentNullException("Object type not specified.");
			}

			if (string.IsNullOrEmpty(_value))
			{
				// Special case for string type.
				if (_objectType == typeof(string)) return _value;
				// Special case for TypeType
				if (_objectType == typeof(Type)) return null;
				return Activator.CreateInstance(_objectType);
			}

			if (typeof(sbyte) == _objectType)
			{
				return XmlConvert.ToSByte(_value);
			}
			if (typeof(short) == _objectType)
			{
				return XmlConvert.ToInt16(_value);
			}
			if (typeof(int) == _objectType)
			{
				return XmlConvert.ToInt32(_value);
			}
			if (typeof(long) == _objectType)
			{
				return XmlConvert.ToInt64(_value);
			}
			if (typeof(byte) == _objectType)
			{
				return XmlConvert.ToByte(_value);
			}
			if (typeof(ushort) == _objectType)
			{
				return XmlConvert.ToUInt16(_value);
			}
			if (typeof(uint) == _objectType)
			{
				return XmlConvert.ToUInt32(_value);
			}
			if (typeof(ulong) == _objectType)
			{
				return XmlConvert.ToUInt64(_value);
			}
			if (typeof(float) == _objectType)
			{
				return XmlConvert.ToSingle(_value);
			}
			if (typeof(double) == _objectType)
			{
				return XmlConvert.ToDouble(_value);
			}
			if (typeof(char) == _objectType)
			{
				return XmlConvert.ToChar(_value);
			}
			if (typeof(decimal) == _objectType)
			{
				return XmlConvert.ToDecimal(_value);
			}
			if (typeof(string) == _objectType)
			{
				return _value;
			}
			if (typeof(bool) == _objectType)
			{
				if (_value.Length > 0 && char.IsUpper(_value[0])) _value = _value.ToLowerInvariant();
				return XmlConvert.ToBoolean(_value);
			}
			if (_objectType.IsEnum)
			{
				return Enum.Parse(_objectType, _value);
			}
			if (typeof(TimeSpan) == _objectType)
			{
				return XmlConvert.ToTimeSpan(_value);
			}
			if (typeof(DateTime) == _objectType)
			{
				return XmlConvert.ToDateTime(_value, XmlDateTimeSerializationMode.RoundtripKind);
			}
			if (typeof(Guid) == _objectType)
			{
				return XmlConvert.ToGuid(_value);
			}
			if (typeof(IPAddress) == _objectType)
			{
				return IPAddress.Parse(_value);
			}
			if (typeof(IXmlValueSerialization).IsAssignableFrom(_objectType))
			{
				ConstructorInfo constructor = GetXmlValueDeserializationConstructor(_objectType);

				if (constructor == null)
				{
					throw new NotSupportedException(string.Format("Unable to deserialize the specified data. The target type '{0}' does not have the appropriate constructor.", _objectType.FullName));
				}

				XmlValueData<string> data = new XmlValueData<string>(_value);
				return constructor.Invoke(BindingFlags.CreateInstance, null, new object[] { data }, null);
			}
			if (typeof(Type).IsAssignableFrom(_objectType))
			{
				return Type.GetType(_value, true);
			}
			else
			{
				TypeConverter converter = TypeDescriptor.GetConverter(_objectType);

				if (converter != null && converter.CanConvertFrom(typeof(string)))
				{
					return converter.ConvertFromInvariantString(_value);
				}

				throw new NotSupportedException(string.Format("The type '{0}' is not a supported built-in type.", _objectType.FullName));
			}
		}

		/// <summary>
		/// Gets a value specified in a string object.
		/// </summary>
		/// <param name="_value">Value to parse.</param>
		/// <typeparam name="T">Type of the object stored.</typeparam>
		/// <returns>The parsed value.</returns>
		public static T GetStringAsValue<T>(string _value)
		{
			return (T)GetStringAsValue(_value, typeof(T));
		}

		/// <summary>
		/// Gets the element's inner text as a converted value of the specified type and returns a default value if the conversion is not possible or property is undefined.
		/// </summary>
		/// <param name="_element">The element to convert.</param>
		/// <param name="_objectType">Type of the target object.</param>
		/// <param name="_defaultValue">The default value to return in case the element is null.</param>
		/// <returns>The converted value.</returns>
		public static object GetInnerTextAsValue(XmlElement _element, Type _objectType, object _defaultValue)
		{
			if (_element != null)
			{
				return GetStringAsValue(_element.InnerText, _objectType);
			}
			else
			{
				return _defaultValue;
			}
		}

		/// <summary>
		/// Gets the element's inner text as a converted value of the specified type and returns a default value if the conversion is not possible or property is undefined.
		/// </summary>
		/// <param name="_element">The element to convert.</param>
		/// <param name="_defaultValue">The default value to return in case the element is null.</param>
		/// <typeparam name="T">Type of the object stored.</typeparam>
		/// <returns>The converted value.</returns>
		public static T GetInnerTextAsValue<T>(this XmlElement _element, T _defaultValue)
		{
			if (_element != null)
			{
				return GetStringAsValue<T>(_element.InnerText);
			}
			else
			{
				return _defaultValue;
			}
		}

		/// <summary>
		/// Gets the state of the specified object.
		/// </summary>
		/// <param name="_objectData">Object whose info should be returned.</param>
		/// <returns>The detected state of this object.</returns>
		/// <exception cref="FormatException">An error happens when trying to convert the value into <code>Boolean</code>.</exception>
		public static XmlObjectState GetObjectInfo(XmlElement _objectData)
		{
			if (_objectData == null)
				return XmlObjectState.ObjectDataIsNull;
			bool isSerialized = GetStringAsValue<bool>(GetXmlAttributeValue(_objectData, XmlNilAttributeName, XmlSchemaInstanceNamespace));
			if (isSerialized)
				return XmlObjectState.XmlNil;
			if (_objectData.InnerText.Length == 0)
				return XmlObjectState.InnerTextIsEmpty;
			return XmlObjectState.IsValid;
		}

		/// <summary>
		/// Sets the specified XmlElement to null according to the Xml standard.
		/// </summary>
		/// <param name="_objectData">Value to set null.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="_objectData"/> parameter is null reference (Nothing in Visual Basic).</exception>
		public static void SetAsNullObject(XmlElement _objectData)
		{
			if (_objectData == null)
			{
				throw new ArgumentNullException("_objectData");
			}

			_objectData.InnerText = string.Empty;
			SetXmlAttributeValue(_objectData, XmlNilAttributeName, XmlSchemaInstanceNamespace, GetValueAsString(true));
		}

		/// <summary>
		/// Serializes an object to a Xml element.
		/// </summary>
		/// <param name="_object">Input object.</param>
		/// <param name="_objectData">Serialized Xml data. Will be replaced. Lazy regeneration of attributes and children nodes.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="_objectData"/> is null reference (Nothing in Visual Basic).</exception>
		/// <exception cref="System.NotSupportedException"><paramref name="_object"/> type is not supported.</exception>
		public static void Serialize(object _object, XmlElement _objectData)
		{
			Serialize(_object, _objectData, null);
		}

		/// <summary>
		/// Serializes an object to a Xml element.
		/// </summary>
		/// <param name="_object">Input object.</param>
		/// <param name="_objectData">Serialized Xml data. Will be replaced. Lazy regeneration of attributes and children nodes.</param>
		/// <param name="_context">The serialization context.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="_objectData"/> is null reference (Nothing in Visual Basic).</exception>
		/// <exception cref="System.NotSupportedException"><paramref name="_object"/> type is not supported.</exception>
		public static void Serialize(object _object, XmlElement _objectData, XmlSerializationContext _context)
		{
			if (_objectData == null)
			{
				throw new ArgumentNullException("_objectData");
			}

			XmlSerializationInfo info = XmlSerialization.GetXmlSerializationInfo(_object);

			if (info.IsNull)
			{
				// The serialized object data considers nulls differently.
				SetAsNullObject(_objectData);
			}
			else
			{
				// Fill in type information.
				if (_context == null || _context.IsRootTypeSerialized)
				{
					SetStoredType(_object.GetType(), _objectData);
				}

				// Verify serialization kind.
				switch (info.SerializationKind)
				{
					case XmlSerializationKind.ReadableString:
						SerializeObjectAsReadableString(_object, _objectData);
						break;

					case XmlSerializationKind.XmlSerializable:
						if (_context == null)
						{
							_context = new XmlSerializationContext();
						}

						SerializeObjectAsXml(_object, _objectData, _context);
						break;

					case XmlSerializationKind.Binary64:
						if (_context == null)
						{
							_context = new XmlSerializationContext();
						}

						SerializeObjectAsBinary64(_object, _objectData, _context);
						break;

					default:
						Type type = _object.GetType();
						throw new NotSupportedException(string.Format("The type '{0}' is not serializable.", type.AssemblyQualifiedName));
				}
			}
		}

		/// <summary>
		/// Deserializes an object from a Xml element.
		/// </summary>
		/// <param name="_objectData">Serialized Xml data.</param>
		/// <returns>The deserialized object or null if it cannot be resolved.</returns>
		/// <exception cref="System.NotSupportedException"><paramref name="_objectData"/> points to an unsupported object type.</exception>
		public static object Deserialize(XmlElement _objectData)
		{
			return Deserialize(_objectData, null);
		}

		/// <summary>
		/// Deserializes an object from a Xml element.
		/// </summary>
		/// <param name="_objectData">Serialized Xml data.</param>
		/// <param name="_context">Serialization context.</param>
		/// <returns>The deserialized object or null if it cannot be resolved.</returns>
		/// <exception cref="System.NotSupportedException"><paramref name="_objectData"/> points to an unsupported object type.</exception>
		public static object Deserialize(XmlElement _objectData, XmlSerializationContext _context)
		{
			XmlSerializationInfo info = XmlSerialization.GetXmlDeserializationInfo(_objectData, _context);

			if (info.IsNull)
			{
				return null;
			}

			Type type = info.RootType;
			object target;

			switch (info.SerializationKind)
			{
				case XmlSerializationKind.ReadableString:
					target = DeserializeObjectFromReadableString(type, _objectData);
					break;

				case XmlSerializationKind.XmlSerializable:
					if (_context == null)
					{
						_context = new XmlSerializationContext();
					}

					target = DeserializeObjectFromXml(type, _objectData, _context);
					break;

				case XmlSerializationKind.Binary64:
					target = DeserializeObjectFromBinary64(_objectData, _context ?? new XmlSerializationContext());
					break;

				default:
					throw new NotSupportedException(string.Format("The type '{0}' is not deserializable.", type.AssemblyQualifiedName));
			}

			return target;
		}

		/// <summary>
		/// Deserializes an object from a Xml element. In case of failure, a default instance will be returned.
		/// </summary>
		/// <param name="_objectData">Serialized Xml data.</param>
		/// <param name="_context">Serialization context.</param>
		/// <param name="_defaultObject">Default object to return when neither the object data or the context hold the type data.</param>
		/// <returns>The created object.</returns> 
		/// <exception cref="System.NotSupportedException"><paramref name="_objectData"/> points to an unsupported object type.</exception>
		public static object Deserialize(XmlElement _objectData, XmlSerializationContext _context, object _defaultObject)
		{
			object target = Deserialize(_objectData, _context);

			if (target == null)
			{
				return _defaultObject;
			}

			return target;
		}

		/// <summary>
		/// Gets the type from its qualified name.
		/// </summary>
		/// <param name="_typeAssemblyQualifiedName">Qualified name of the type. Can be null.</param>
		/// <param name="_typeInfoRequired">True specifying whether an exception must be thrown in case the type data is null. False by default.</param>
		/// <param name="_throwTypeError">True specifying whether an exception must be thrown in case the type cannot be fully resolved or if it exists but an error occurred during dynamic loading.</param>
		/// <exception cref="System.ArgumentException"><paramref name="_typeInfoRequired"/> is True and the type information could not be determined.</exception>
		/// <exception cref="System.TypeLoadException">The type information of the object is invalid.</exception>
		/// <returns>The deserialized type. May be null if loading failed or the type could not be resolved.</returns>
		private static Type GetStoredTypeStatic(string _typeAssemblyQualifiedName, bool _typeInfoRequired, bool _throwTypeError)
		{
			if (string.IsNullOrEmpty(_typeAssemblyQualifiedName))
			{
				if (_typeInfoRequired)
				{
					throw new ArgumentException("The specified object data does not contain the type name information.");
				}

				return null;
			}

			return Type.GetType(_typeAssemblyQualifiedName, _throwTypeError);
		}

		/// <summary>
		/// Gets the value of the specified Xml element as a <see cref="String"/>.
		/// </summary>
		/// <param name="_element">Element to evaluate.</param>
		/// <param name="_defaultValue">Value to set if the Xml element is null. Can be null.</param>
		/// <returns>The value of the Xml element.</returns>
		public static string GetInnerText(XmlElement _element, string _defaultValue)
		{
			return (_element != null ? _element.InnerText : null) ?? _defaultValue;
		}

		/// <summary>
		/// Gets the value of the specified Xml attribute as a <see cref="String"/>.
		/// </summary>
		/// <param name="_xmlParentNode">The holding parent of the required element.</param>
		/// <param name="_localName">The local name of the required attribute.</param>
		/// <param name="_namespaceURI">The namespace URI ("http://www.w3.org/2001/XMLSchema-instance" for example).</param>
		/// <returns>The value of the attribute or an empty string if the attribute is not defined.</returns>
		public static string GetXmlAttributeValue(XmlElement _xmlParentNode, string _localName, string _namespaceURI)
		{
			return (_namespaceURI != null) ? _xmlParentNode.GetAttribute(_localName, _namespaceURI) : _xmlParentNode.GetAttribute(_localName);
		}

		/// <summary>
		/// Sets the value of the specified Xml attribute.
		/// </summary>
		/// <param name="_xmlParentNode">The holding parent of the required element.</param>
		/// <param name="_localName">The local name of the required attribute.</param>
		/// <param name="_namespaceURI">The namespace URI ("http://www.w3.org/2001/XMLSchema-instance" for example).</param>
		/// <param name="_value">The value to set to the attribute.</param>
		public static void SetXmlAttributeValue(XmlElement _xmlParentNode, string _localName, string _namespaceURI, string _value)
		{
			if (_namespaceURI != null)
			{
				_xmlParentNode.SetAttribute(_localName, _namespaceURI, _value);
			}
			else
			{
				_xmlParentNode.SetAttribute(_localName, _value);
			}
		}

		/// <summary>
		/// Gets whether the specified type should be serialized as a readable <see cref="String"/>.
		/// </summary>
		/// <param name="_type">Type to evaluate.</param>
		/// <returns>True if the type can be serialized as a readable string according to its <see cref="TypeDescriptor"/>, False otherwise.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="_type"/> is null reference (Nothing in Visual Basic).</exception>
		public static bool IsSerializedAsReadableString(Type _type)
		{
			return IsSerializedAsReadableString(_type, false);
		}

		/// <summary>
		/// Gets whether the specified type should be serialized as a readable <see cref="String"/>.
		/// </summary>
		/// <param name="_type">Type to evaluate.</param>
		/// <param name="_preferXmlSerialization">True to prefer the IXmlSerialization serialization if the type implements IXmlSerialization.</param>
		/// <returns>True if the type can be serialized as a readable string according to its <see cref="TypeDescriptor"/>, False otherwise.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="_type"/> is null reference (Nothing in Visual Basic).</exception>
		public static bool IsSerializedAsReadableString(Type _type, bool _preferXmlSerialization)
		{
			if (_type.IsPrimitive
				|| _type.IsEnum
				|| _type == typeof(Guid)
				|| _type == typeof(string)
				|| _type == typeof(DateTime)
				|| _type == typeof(TimeSpan)
				|| _type == typeof(decimal)
				|| _type == typeof(IPAddress)
				|| typeof(Type).IsAssignableFrom(_type))
			{
				return true;
			}

			if (_preferXmlSerialization && typeof(IXmlSerialization).IsAssignableFrom(_type))
			{
				// Preferring Xml serialization mechanism.
				return false;
			}

			if (typeof(IXmlValueSerialization).IsAssignableFrom(_type))
			{
				return true;
			}

			TypeConverter converter = TypeDescriptor.GetConverter(_type);
			return converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
		}

		/// <summary>
		/// Gets whether the specified type should be serialized as using Xml serialization.
		/// </summary>
		/// <param name="_type">Type to evaluate.</param>
		/// <returns>True if the type implements the <see cref="IXmlSerialization"/> interface, False otherwise.</returns>
		public static bool IsXmlSerializable(Type _type)
		{
			return typeof(IXmlSerialization).IsAssignableFrom(_type);
		}

		/// <summary>
		/// Gets whether the specified type should be serialized as a Binary 64 type.
		/// </summary>
		/// <param name="_type">Type to evaluate.</param>
		/// <returns>True if the type can be serialized using the Binary 64 encoding.</returns>
		public static bool IsBinary64Serializable(Type _type)
		{
			return _type.IsSerializable;
		}

		/// <summary>
		/// Sets the actual type to the specified Xml element.
		/// </summary>
		/// <param name="_type">Type to store.</param>
		/// <param name="_objectData">Object data to store the type in. Cannot be null.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="_type"/> or <paramref name="_objectData"/> is null reference (Nothing in Visual Basic).</exception>
		public static void SetStoredType(Type _type, XmlElement _objectData)
		{
			SetXmlAttributeValue(_objectData, TypeAssemblyQualifiedNameAttributeName, null, _type.AssemblyQualifiedName);
		}

		/// <summary>
		/// Gets the Xml deserialization constructor of the specified type.
		/// </summary>
		/// <param name="_objectType">Type of the object for which to find the Xml deserialization constructor.</param>
		/// <returns>The ConstructorInfo or null if the specified type does not have the appropriate deserialization constructor.</returns>
		public static ConstructorInfo GetXmlDeserializationConstructor(Type _objectType)
		{
			return _objectType.GetConstructor(XmlDeserializationConstructorBindingFlags, null, XmlDeserializationConstructorArgumentTypes, null);
		}

		/// <summary>
		/// Gets the Xml value deserialization constructor of the specified type.
		/// </summary>
		/// <param name="_objectType">Type of the object for which to find the Xml value deserialization constructor.</param>
		/// <returns>The ConstructorInfo or null if the specified type does not have the appropriate deserialization constructor.</returns>
		public static ConstructorInfo GetXmlValueDeserializationConstructor(Type _objectType)
		{
			return _objectType.GetConstructor(XmlValueDeserializationConstructorBindingFlags, null, XmlValueDeserializationConstructorArgumentTypes, null);
		}

		/// <summary>
		/// Deserializes an object from its readable string version.
		/// </summary>
		/// <param name="_objectType">Type of the object to instanciate.</param>
		/// <param name="_objectData">Xml data to deserialize from.</param>
		/// <returns>The created object.</returns>
		public static object DeserializeObjectFromReadableString(Type _objectType, XmlElement _objectData)
		{
			if (typeof(Type).IsAssignableFrom(_objectType))
			{
				// A type may be stored in a child element named after the type attribute.
				XmlElement attribute = _objectData[TypeAssemblyQualifiedNameAttributeName];
				if (attribute != null)
				{
					_objectData = attribute;
				}
			}

			return GetStringAsValue(_objectData.InnerText, _objectType);
		}

		/// <summary>
		/// Deserializes from an Xml element.
		/// </summary>
		/// <param name="_objectData">The Xml element data.</param>
		/// <param name="_context">The serialization context.</param>
		/// <typeparam name="T">The type of the object to instanciate.</typeparam>
		/// <returns>The created object.</returns>
		/// <exception cref="NotSupportedException"><typeparamref name="T"/> does not have the appropriate deserialization constructor.</exception>
		public static T DeserializeObjectFromXml<T>(XmlElement _objectData, XmlSerializationContext _context)
		{
			return (T)DeserializeObjectFromXml(typeof(T), _objectData, _context);
		}

		/// <summary>
		/// Deserializes from an Xml element.
		/// </summary>
		/// <param name="_objectType">Type of the object to instanciate.</param>
		/// <param name="_objectData">The Xml element data.</param>
		/// <param name="_context">The serialization context.</param>
		/// <returns>The created object.</returns>
		/// <exception cref="NotSupportedException"><paramref name="_objectType"/> does not have the appropriate deserialization constructor.</exception>
		public static object DeserializeObjectFromXml(Type _objectType, XmlElement _objectData, XmlSerializationContext _context)
		{
			ConstructorInfo constructor = GetXmlDeserializationConstructor(_objectType);

			if (constructor == null)
			{
				throw new NotSupportedException(string.Format("Unable to deserialize the specified data. The target type '{0}' does not have the appropriate constructor.", _objectType.FullName));
			}

			return constructor.Invoke(BindingFlags.CreateInstance, null, new object[] { _objectData, _context }, null);
		}

		/// <summary>
		/// Deserializes from a Base64 string.
		/// </summary>
		/// <param name="_objectData">The Xml element data.</param>
		/// <param name="_context">The serialization context.</param>
		/// <returns>The created object.</returns>
		public static object DeserializeObjectFromBinary64(XmlElement _objectData, XmlSerializationContext _context)
		{
			MemoryStream stream = new MemoryStream(Convert.FromBase64String(_objectData.InnerText));
			BinaryFormatter formatter = new BinaryFormatter(null, _context.StreamingContext);
			// Only the stored type and the types that it holds are made, not any type that the data names.
			formatter.Binder = new StoredTypeBinder(GetXmlDeserializationInfo(_objectData, _context).RootType);
			return formatter.Deserialize(stream);
		}

		/// <summary>
		/// Binds the types of a stored type's own graph: the type, its fields' types, array element types and
		/// generic arguments, and a generic type over those types from the assembly of one of them (a
		/// collection's comparer or item pair). Any other type is refused.
		/// </summary>
		private sealed class StoredTypeBinder : SerializationBinder
		{
			private readonly HashSet<Type> m_AllowedTypes = new HashSet<Type>();

			public StoredTypeBinder(Type _storedType)
			{
				Allow(_storedType);
			}

			private void Allow(Type _type)
			{
				if (_type == null || !m_AllowedTypes.Add(_type))
				{
					return;
				}

				if (_type.HasElementType)
				{
					Allow(_type.GetElementType());
				}

				foreach (Type argument in _type.GetGenericArguments())
				{
					Allow(argument);
				}

				for (Type current = _type; current != null; current = current.BaseType)
				{
					foreach (FieldInfo field in current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Allow(field.FieldType);
					}
				}
			}

			public override Type BindToType(string _assemblyName, string _typeName)
			{
				Type type = Type.GetType(_typeName + ", " + _assemblyName, true);

				if (m_AllowedTypes.Contains(type) || (type.IsGenericType && type.GetGenericArguments().All(m_AllowedTypes.Contains) && m_AllowedTypes.Any(_allowed => _allowed.IsGenericType && _allowed.Assembly == type.Assembly)))
				{
					return type;
				}

				throw new SerializationException(string.Format("The type '{0}' is not part of the stored type.", type.FullName));
			}
		}

		/// <summary>
		/// Serializes using the readable string format.
		/// </summary>
		/// <param name="_object">Root object.</param>
		/// <param name="_objectData">Xml data to serialize to.</param>
		public static void SerializeObjectAsReadableString(object _object, XmlElement _objectData)
		{
			_objectData.InnerText = GetValueAsString(_object);
		}

		/// <summary>
		/// Serializes using the Xml format.
		/// </summary>
		/// <param name="_object">Root object.</param>
		/// <param name="_objectData">Xml data to serialize to.</param>
		/// <param name="_context">Serialization context.</param>
		/// <exception cref="System.NotSupportedException"><paramref name="_object"/> does not implement the <see cref="IXmlSerialization"/> interface.</exception>
		public static void SerializeObjectAsXml(object _object, XmlElement _objectData, XmlSerializationContext _context)
		{
			IXmlSerialization serializable = _object as IXmlSerialization;

			if (serializable == null)
			{
				throw new NotSupportedException("Unable to serialize the specified object. The target type does not implement the IXmlSerialization interface.");
			}

			serializable.GetObjectData(_objectData, _context);
		}

		/// <summary>
		/// Serializes to a Base64 string.
		/// </summary>
		/// <param name="_object">Root object.</param>
		/// <param name="_objectData">Xml data to serialize to.</param>
		/// <param name="_context">Serialization context.</param>
		public static void SerializeObjectAsBinary64(object _object, XmlElement _objectData, XmlSerializationContext _context)
		{
			MemoryStream stream = new MemoryStream();
			BinaryFormatter formatter = new BinaryFormatter(null, _context.StreamingContext);
			formatter.Serialize(stream, _object);
			_objectData.InnerText = Convert.ToBase64String(stream.ToArray());
		}

		/// <summary>
		/// Copies nodes recursively into a target node.
		/// </summary>
		/// <param name="_targetDocument">Document in which the new node will be created.</param>
		/// <param name="_targetNode">Target node in which we will copy.</param>
		/// <param name="_source">Source node to copy into the target document.</param>
		/// <param name="_enforceCleanNamespace">When True, removes the xmlns attribute on nodes, preventing weird behavior, otherwise (default) all attributes are copied into the new node.</param>
		/// <returns>The created node that references the source node in the target document.</returns>
		public static XmlNode CopyNodes(XmlDocument _targetDocument, XmlNode _targetNode, XmlNode _source, bool _enforceCleanNamespace)
		{
			XmlNode target = _targetDocument.CreateNode(_source.NodeType, _source.Name, _targetNode.NamespaceURI);

			if (_source is XmlCharacterData)
			{
				target.Value = _source.Value;
			}

			_targetNode.AppendChild(target);

			if (_source.Attributes != null)
			{
				if (_enforceCleanNamespace)
				{
					foreach (XmlAttribute attribute in _source.Attributes)
					{
						if (attribute.Name != "xmlns")
						{
							XmlAttribute xmlAttribute = _targetDocument.CreateAttribute(attribute.Name);
							xmlAttribute.Value = attribute.Value;
							target.Attributes.Append(xmlAttribute);
						}
					}
				}
				else
				{
					foreach (XmlAttribute attribute in _source.Attributes)
					{
						XmlAttribute xmlAttribute = _targetDocument.CreateAttribute(attribute.Name);
						xmlAttribute.Value = attribute.Value;
						target.Attributes.Append(xmlAttribute);
					}
				}
			}

			foreach (XmlNode child in _source.ChildNodes)
			{
				CopyNodes(_targetDocument, target, child, _enforceCleanNamespace);
			}

			return target;
		}

		/// <summary>
		/// Copies nodes recursively into a target node.
		/// </summary>
		/// <param name="_targetDocument">Document in which the new node will be created.</param>
		/// <param name="_targetNode">Target node in which we will copy.</param>
		/// <param name="_source">Source node to copy into the target document.</param>
		/// <returns>The created node that references the source node in the target document.</returns>
		public static XmlNode CopyNodes(XmlDocument _targetDocument, XmlNode _targetNode, XmlNode _source)
		{
			return CopyNodes(_targetDocument, _targetNode, _source, false);
		}
	#region Qualified name utilities

		public static Dictionary<string, string> QualifiedNameCache = new Dictionary<string, string>();

		/// <summary>
		/// Gets the type from its qualified name by dynamically searching the target assembly if it cannot load the type including the version information.
		/// </summary>
		/// <param name="_typeAssemblyQualifiedName">Qualified name of the type. Can be null.</param>
		/// <exception cref="System.TypeLoadException">The type information of the object is invalid.</exception>
		/// <returns>The deserialized type or null if the name is empty or not assembly qualified.</returns>
		private static Type GetStoredTypeDynamically(string _typeAssemblyQualifiedName)
		{
			if (string.IsNullOrEmpty(_typeAssemblyQualifiedName) || _typeAssemblyQualifiedName.IndexOf(',') == -1)
				return null;

			QualifiedNameInfo qualifiedNameInfo = QualifiedNameInfo.Parse(_typeAssemblyQualifiedName);

			// First try to get it from the cache
			if (TryGetTypeFromCache(qualifiedNameInfo, out Type t))
				return t;

			// Precompute the assemblies we need
			List<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies()
				.Where(assembly =>
				{
					var attr = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), true);
					return attr.Length > 0 && ((AssemblyCompanyAttribute)attr.First()).Company == "Selrodex";
				}).ToList();

			// Now do a exact search from fullname - this will go in cache if found
			if (TryGetTypeFromAssembly(qualifiedNameInfo, assemblies, out Type type))
			{
				return type;
			}

			// We failed to find an exact match so we do a more complex dynamic search and update cache if we succed
			if (TryGetTypeFromAssemblyByClassName(qualifiedNameInfo, assemblies, out Type type2))
			{
				return type2;
			}

			throw new TypeLoadException($"Could not load type '{qualifiedNameInfo.Fullname}'" +
				$" from assembly '{qualifiedNameInfo.Assembly}'" +
				" or dynamically.");
		}

		/// <summary>
		/// Find the type in the cache based on fullname.
		/// </summary>
		private static bool TryGetTypeFromCache(QualifiedNameInfo _info, out Type _type)
		{
			_type = null;

			if (QualifiedNameCache.TryGetValue(_info.Fullname, out string name))
			{
				_type = Type.GetType(name, true);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Get the type from class FullName.
		/// </summary>
		private static bool TryGetTypeFromAssembly(QualifiedNameInfo _info, IEnumerable<Assembly> _assemblies, out Type _type)
		{
			_type = null;

			foreach (var assembly in _assemblies)
			{
				Type match = assembly.GetTypes()
					.FirstOrDefault(type => type.FullName == _info.Fullname);

				if (match != null)
				{
					// We found it exactly, we add it to Cache so we skip next time
					QualifiedNameCache.Add(_info.Fullname, match.AssemblyQualifiedName);
					_type = match;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Ok, it's not there, we try to find it based on Type Name, this will solve serialization errors when a property changes assembly thanks to refactoring.
		/// </summary>
		private static bool TryGetTypeFromAssemblyByClassName(QualifiedNameInfo _info, IEnumerable<Assembly> _assemblies, out Type _type)
		{
			_type = null;
			Type xmlSerializationInterface = typeof(IXmlSerialization);

			// First attempt to get it from another assembly
			var types = _assemblies.SelectMany(assembly => assembly.GetTypes())
				.Where(type => type.Name == _info.Name && xmlSerializationInterface.IsAssignableFrom(type))
				.ToList();// best use ToList() that we will perform multiple queries

			if (types.Count == 1)
			{
				// We found it, we add it to Cache so we skip next time
				var type = types.First();
				QualifiedNameCache.Add(_info.Fullname, type.AssemblyQualifiedName);
				_type = type;
				return true;
			}

			if (types.Count > 1)
			{
				throw new TypeLoadException($"Could not load type '{_info.Fullname}'" +
					$" from assembly '{_info.Assembly}'" +
					" or dynamically." +
					$"Ambiguity between the following types: {string.Join(", ", types.Select(type => type.FullName))}");
			}

			return false;
		}

	#endregion
	}
}
