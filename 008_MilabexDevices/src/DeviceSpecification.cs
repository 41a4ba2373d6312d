/*
 * Builds a device description from an XML document and carries it as a protobuf-serializable
 * object. Deserialize reads the root's header, then its parameter tree, then its control tree,
 * filling the properties as it goes. Parameter and control groups nest recursively, and each XML
 * attribute on an element becomes a name/value property. After loading, GetParameter searches the
 * parameter tree depth-first by key, and HookParameterChangedEvents subscribes to every leaf
 * parameter so its changes are raised again through this object's ParameterChanged event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ProtoBuf;

namespace Milabex.Devices
{
	/// <summary>
	/// The ProtoMember numbers are the protobuf field tags, not the declaration order, so changing
	/// one stops older data from mapping onto that property.
	/// </summary>
	[ProtoContract]
	public class DeviceSpecification
	{
		#region Properties

		[ProtoMember (5)]
		public IEnumerable <DeviceControlNode> Controls
		{
			get;
			set;
		}

		[ProtoMember (2)]
		public string DeviceId
		{
			get;
			set;
		}

		[ProtoMember (1)]
		public string DeviceName
		{
			get;
			set;
		}

		[ProtoMember (6)]
		public IEnumerable <DeviceFirmwareVersion> FirmwareVersions
		{
			get;
			set;
		}

		[ProtoMember (3)]
		public int MinimumProtocolVersionSupported
		{
			get;
			set;
		}

		[ProtoMember (4)]
		public IEnumerable <DeviceParameterNode> Parameters
		{
			get;
			set;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// The root must have DeviceHeader, DeviceParameters and DeviceControls children. First
		/// throws InvalidOperationException if one is missing, and properties set before that point
		/// keep their new values.
		/// </summary>
		public void Deserialize(Stream _sourceStream)
		{
			XElement root = XDocument.Load(_sourceStream).Root;

			DeserializeHeader(root);

			XElement parametersElement = root.Elements().Where(e => e.Name == "DeviceParameters").First();
			Parameters = DeserializeParameters(parametersElement);

			XElement controlsElement = root.Elements().Where(e => e.Name == "DeviceControls").First();
			Controls = DeserializeControls(controlsElement);
		}

		/// <summary>
		/// Returns the first leaf whose Key matches, in document order, searching each top-level
		/// node depth-first, or null when none matches. Parameters must already be assigned, for
		/// example by Deserialize.
		/// </summary>
		public DeviceParameter GetParameter(string _key)
		{
			foreach (DeviceParameterNode node in Parameters)
			{
				DeviceParameter p = GetParameter(node, _key);

				if (p != null)
				{
					return p;
				}
			}

			return null;
		}

		/// <summary>
		/// A group recurses into its children and stops at the first hit. A leaf compares its Key
		/// with ordinal string equality.
		/// </summary>
		private DeviceParameter GetParameter(DeviceParameterNode _node, string _key)
		{
			if (_node is DeviceParameterGroup)
			{
				foreach (DeviceParameterNode node in (_node as DeviceParameterGroup).Children)
				{
					DeviceParameter p = GetParameter(node, _key);

					if (p != null)
					{
						return p;
					}
				}
			}
			else if (_node is DeviceParameter)
			{
				DeviceParameter output = _node as DeviceParameter;

				if (output.Key == _key)
					return output;
			}

			return null;
		}

		/// <summary>
		/// Call this after Parameters is final. Nodes added later are not hooked, and calling it
		/// twice subscribes each leaf twice, so one change raises ParameterChanged twice.
		/// </summary>
		public void HookParameterChangedEvents()
		{
			if (Parameters != null)
			{
				foreach (DeviceParameterNode node in Parameters)
				{
					HookParameterChangedEvents(node);
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Only OutputAnalogue and DeviceControlGroup children are read, and other element names
		/// are skipped. A group's Key and Name may be absent and become null, but an OutputAnalogue
		/// without a Key throws NullReferenceException.
		/// </summary>
		private IEnumerable <DeviceControlNode> DeserializeControls(XElement _root)
		{
			List <DeviceControlNode> output = new List <DeviceControlNode>();

			foreach (XElement element in _root.Elements())
			{
				switch (element.Name.ToString())
				{
					case "OutputAnalogue":
						DeviceOutputAnalogueControl outputControl = new DeviceOutputAnalogueControl();
						outputControl.Key = element.Attribute("Key").Value;
						outputControl.Properties = DeserializeProperties(element);

						output.Add(outputControl);
						break;
					case "DeviceControlGroup":
						DeviceControlGroup group = new DeviceControlGroup {Key = element.Attribute("Key")?.Value, Name = element.Attribute("Name")?.Value, Children = DeserializeControls(element)};

						output.Add(group);
						break;
				}
			}

			return output;
		}

		private void DeserializeHeader(XElement _root)
		{
			XElement header = _root.Elements().Where(e => e.Name == "DeviceHeader").First();

			DeviceName = header.Elements().Where(e => e.Name == "DeviceName").First().Value;
			DeviceId = header.Elements().Where(e => e.Name == "DeviceId").FirstOrDefault()?.Value;
			// int.Parse uses the current culture and throws FormatException on non-integer text.
			MinimumProtocolVersionSupported = int.Parse(header.Elements().Where(e => e.Name == "MinimumProtocolVersionSupported").First().Value);
			// This query is deferred: the elements are read and ReleaseDate is parsed each time
			// FirmwareVersions is enumerated, so a bad date throws then rather than inside
			// Deserialize.
			FirmwareVersions = from element in header.Elements().Where(e => e.Name == "FirmwareVersion")
				select new DeviceFirmwareVersion
				{
					FirmwareId = element.Attribute("Id").Value, VersionNumber = element.Attribute("VersionNumber").Value, ReleaseDate = DateTime.Parse(element.Attribute("ReleaseDate").Value, CultureInfo.InvariantCulture)
				};
		}

		/// <summary>
		/// Returns null, not an empty sequence, when there is no DeviceParameter.ListValues child.
		/// The returned query is also deferred.
		/// </summary>
		private IEnumerable <DeviceParameterListValue> DeserializeListValues(XElement _element)
		{
			XElement element = _element.Elements().Where(e => e.Name == "DeviceParameter.ListValues").FirstOrDefault();

			if (element != null)
			{
				return from e in element.Elements().Where(e => e.Name == "ListValue")
					select new DeviceParameterListValue {Key = e.Attribute("Key").Value, Name = e.Attribute("Name").Value};
			}

			return null;
		}

		private IEnumerable <DeviceParameterNode> DeserializeParameters(XElement _root)
		{
			List <DeviceParameterNode> output = new List <DeviceParameterNode>();

			foreach (XElement element in _root.Elements())
			{
				switch (element.Name.ToString())
				{
					// A leaf without a Key attribute throws NullReferenceException. Its Value
					// attribute feeds both Properties and SerializedValue.
					case "DeviceParameter":
						DeviceParameter parameter = new DeviceParameter
						{
							Key = element.Attribute("Key").Value, Properties = DeserializeProperties(element), Triggers = DeserializeTriggers(element), ListValues = DeserializeListValues(element), SerializedValue = GetParameterValue(element)
						};

						output.Add(parameter);
						break;

					case "DeviceParameterGroup":
						DeviceParameterGroup group = new DeviceParameterGroup {Key = element.Attribute("Key")?.Value, Name = element.Attribute("Name")?.Value, Children = DeserializeParameters(element)};

						output.Add(group);
						break;
				}
			}

			return output;
		}

		/// <summary>
		/// Every attribute becomes a property, including Key and Value. For example, an element
		/// with Key k and Value 3 yields the properties Key=k and Value=3.
		/// </summary>
		private IEnumerable <DeviceParameterProperty> DeserializeProperties(XElement _element)
		{
			List <DeviceParameterProperty> output = new List <DeviceParameterProperty>();

			foreach (var attribute in _element.Attributes())
			{
				output.Add(new DeviceParameterProperty {Name = attribute.Name.ToString(), Value = attribute.Value});
			}

			return output;
		}

		private IEnumerable <DeviceParameterTrigger> DeserializeTriggers(XElement _element)
		{
			return null;
		}

		/// <summary>
		/// Forwards a leaf's change with this specification as the sender and the original event
		/// args unchanged.
		/// </summary>
		private void DeviceParameter_ParameterChanged(object _sender, DeviceParameterChangedEventArgs _e)
		{
			ParameterChanged?.Invoke(this, _e);
		}

		public event EventHandler <DeviceParameterChangedEventArgs> ParameterChanged;

		/// <summary>
		/// A missing Value attribute yields an empty string rather than null.
		/// </summary>
		private string GetParameterValue(XElement _element)
		{
			if (_element.Attribute("Value") != null)
			{
				return _element.Attribute("Value").Value;
			}

			return "";
		}

		/// <summary>
		/// Any node that is not a DeviceParameter is treated as a DeviceParameterGroup, and its
		/// children are visited recursively.
		/// </summary>
		private void HookParameterChangedEvents(DeviceParameterNode _deviceParameterNode)
		{
			if (_deviceParameterNode is DeviceParameter)
			{
				(_deviceParameterNode as DeviceParameter).ParameterChanged += DeviceParameter_ParameterChanged;
			}
			else
			{
				foreach (DeviceParameterNode child in (_deviceParameterNode as DeviceParameterGroup).Children)
				{
					HookParameterChangedEvents(child);
				}
			}
		}

		/// <summary>
		/// Replaces the deferred header query, so later enumeration returns the given sequence
		/// instead of reparsing XML.
		/// </summary>
		public void SetFirmwareVersions(IEnumerable <DeviceFirmwareVersion> _firmwareVersions)
		{
			FirmwareVersions = _firmwareVersions;
		}

		#endregion
	}
}
