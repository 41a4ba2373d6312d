/*
 * Keeps a thread-safe, sorted journal of item nodes keyed by item key, where each node holds one
 * value holder per managed category. When an output filename is set, every change is also written
 * to an XML file. ManageCategory adds a category to every existing node, and the indexer adds all
 * categories to each node it creates on first access. Node change events go through OnNodeChanged,
 * which rewrites the file and then raises OneNodeChanged. GetObjectData and the XML constructor
 * write and read the same Categories/Nodes layout, and TryLoadFromFile rebuilds a journal from a
 * file written by SaveToFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using NLog;

namespace Selrodex.Core
{
	/// <summary>
	/// Custom info journal flexible class allowing to store information of various item lors of a scan for later extraction by InfoJournalFilter derived class.
	/// 
	/// Template of class : Alloy_Thickness;
	/// key = 120-0310-25
	/// -> Unique information on every line
	/// Alloy=Al6113
	/// Thickness=1.25
	/// 
	/// Template of class : Alloy_Thickness_Multi;
	/// (same template as class "Alloy_Thickness - Multiple classes managed can be added to journal.")
	/// key = 120-0410-26
	/// -> Multiple information on every line
	/// Alloy=Al6113
	/// Thickness=2.0
	/// key = 120-0410-27
	/// Alloy=Al6163
	/// Thickness=3.0
	/// </summary>
	public class InfoJournal : IInfoJournal, IXmlSerialization
	{
		#region Member Data

		/// <summary>
		/// Shared by all instances and by the static TryLoadFromFile; it logs skipped items and
		/// failed saves.
		/// </summary>
		private static readonly ILogger 							m_Logger = LogManager.GetCurrentClassLogger();
		
		/// <summary>
		/// Null or empty turns persistence off, since both SaveToFile overloads return early in
		/// that case.
		/// </summary>
		private string m_OutputFilename = null;

		/// <summary>
		/// Nodes by item key, sorted so that NodeNames and the serialized Nodes list come out in
		/// key order.
		/// </summary>
		private SortedDictionary<string, InfoJournalItemNode> m_InternalJournal = new SortedDictionary<string, InfoJournalItemNode>();
		/// <summary>
		/// Maps each category name to whether it allows multiple values; every node carries one
		/// holder per entry here.
		/// </summary>
		private SortedDictionary<string, bool> m_JournalCategories = new SortedDictionary<string, bool>();

		/// <summary>
		/// Guards both dictionaries and the filename. SaveToFile and OnNodeChanged take it again
		/// while it is already held, which works because C# locks are reentrant.
		/// </summary>
		private readonly object m_Lock = new object();
		#endregion

		#region Constructors

		public InfoJournal()
		{
		}

		/// <summary>
		/// Rebuilds a journal from the layout GetObjectData writes, reading categories before
		/// nodes. A node that fails to deserialize, or that repeats a key already loaded, is logged
		/// and skipped. A repeated category name is not caught and throws out of the constructor.
		/// </summary>
		public InfoJournal(XmlElement _objectData, XmlSerializationContext _context)
		{
			// Retrieve the managed categories first !
			var managedCategories = _objectData["Categories"];
			if (managedCategories != null)
			{
				foreach (XmlElement _category in managedCategories.ChildNodes)
				{
					string name = XmlSerialization.GetInnerTextAsValue(_category["Name"], string.Empty);
					bool multiple = XmlSerialization.GetInnerTextAsValue(_category["Multiple"], false);
					m_JournalCategories.Add(name, multiple);
				}
			}

			// Retrieve the journal nodes.
			var nodes = _objectData["Nodes"];
			if (nodes != null)
			{
				foreach (XmlElement _node in nodes.ChildNodes)
				{	
					InfoJournalItemNode newNode;
					try
					{
						newNode = XmlSerialization.DeserializeObjectFromXml<InfoJournalItemNode>(_node, _context);
						// Hooked so that edits to a loaded node trigger a save and OneNodeChanged,
						// like any other node.
						newNode.NodeChanged += OnNodeChanged;
						m_InternalJournal.Add(newNode.ItemKey, newNode);
					}
					catch (Exception _e)
					{
						m_Logger.LogException(
							"Error while deserializing journal. Skipping one item.", _e);
					}
					
				}
			}

			AllNodesChanged.SafeRaiseEvent(this, new EventArgs());
		}

		#endregion

		#region IInfoJournal implementation

		public string OutputFilename
		{
			get
			{
				lock (m_Lock)
				{
					return m_OutputFilename;
				}
			}
			// Setting the current name again does nothing; a new name saves the current content to
			// that file at once.
			set
			{
				lock (m_Lock)
				{
					if (m_OutputFilename == value) 
						return;

					m_OutputFilename = value;
					SaveToFile();
				}
			}
		}

		/// <summary>
		/// Returns a copy taken under the lock, so callers can read or change it without touching
		/// the journal's own map.
		/// </summary>
		public Dictionary<string, bool> ManagedCategories
		{
			get
			{
				var categories = new Dictionary<string, bool>();
				lock (m_Lock)
				{
					foreach (var _category in m_JournalCategories)
						categories.Add(string.Copy(_category.Key), _category.Value);
				}
				return categories;
			}
		}

		/// <summary>
		/// Snapshot of the keys in sorted order; nodes added or removed later do not change the
		/// returned array.
		/// </summary>
		public string[] NodeNames
		{
			get
			{
				lock (m_Lock)
				{
					return m_InternalJournal.Keys.ToArray();
				}
			}
		}

		/// <summary>
		/// Never returns null. An unknown key creates and stores a new node with one empty holder
		/// per managed category and hooks its change event. An existing node that lacks a category,
		/// such as a deserialized one, gets that holder added before it is returned.
		/// </summary>
		public InfoJournalItemNode this[string _itemKey]
		{
			get
			{
				lock (m_Lock)
				{
					if (!m_InternalJournal.ContainsKey(_itemKey))
					{
						var newEntry = new InfoJournalItemNode(_itemKey);

						foreach (var category in m_JournalCategories)
						{
							newEntry.Add(category.Key, new UniqueOrMultipleValues<InfoJournalInfoElement>(category.Key, category.Value));
						}

						newEntry.NodeChanged += OnNodeChanged;
						m_InternalJournal.Add(_itemKey, newEntry);
					}

					var currentEntry = m_InternalJournal[_itemKey];

					foreach (var kvp in m_JournalCategories)
					{
						if (currentEntry[kvp.Key] == null)
							currentEntry.Add(kvp.Key, new UniqueOrMultipleValues<InfoJournalInfoElement>(kvp.Key, kvp.Value));
					}

					return currentEntry;
				}
			}
		}

		/// <summary>
		/// Managing a category twice with the same multiplicity does nothing, and a different
		/// multiplicity throws InvalidOperationException. A new category gets an empty holder in
		/// every existing node; no save or event follows.
		/// </summary>
		public void ManageCategory(string _category, bool _allowMultipleValues)
		{
			lock (m_Lock)
			{
				if (m_JournalCategories.ContainsKey(_category))
				{
					if (m_JournalCategories[_category] != _allowMultipleValues)
						throw new InvalidOperationException("Journal category already managed with a different multiplicity.");

					return;
				}

				m_JournalCategories.Add(_category, _allowMultipleValues);
				foreach (var kvp in m_InternalJournal)
				{
					var value = kvp.Value;
					value.Add(_category, new UniqueOrMultipleValues<InfoJournalInfoElement>(_category, _allowMultipleValues));
				}
			}
		}

		public bool ContainsNode(string _ItemKey)
		{
			lock (m_Lock)
			{
				return m_InternalJournal.ContainsKey(_ItemKey);
			}
		}

		/// <summary>
		/// Unhooks each node before dropping it, so removed nodes no longer trigger saves; the file
		/// is not rewritten and no event is raised.
		/// </summary>
		public void ClearAllNodes()
		{
			lock (m_Lock)
			{
				foreach(var node in m_InternalJournal.Values)
					node.NodeChanged -= OnNodeChanged;

				m_InternalJournal.Clear();
			}
		}

		/// <summary>
		/// Checks again under the removal lock, so a key removed by another thread in between is
		/// skipped.
		/// </summary>
		public void RemoveNode(string _ItemKey)
		{
			bool _nodeExist = false;

			lock (m_Lock)
			{
				_nodeExist = m_InternalJournal.ContainsKey(_ItemKey);
			}

			if (_nodeExist)
			{
				lock (m_Lock)
				{
					InfoJournalItemNode node;
					if (!m_InternalJournal.TryGetValue(_ItemKey, out node))
						return;

					// Unhooked first so that nothing this node raises from here on reaches
					// OnNodeChanged.
					node.NodeChanged -= OnNodeChanged;
					node.Clear();
					m_InternalJournal.Remove(_ItemKey);
				}

				// Need to raise a OneNodeChanged event to notify that the node has change (or has been removed)
				OnNodeChanged(this, new ItemChangedEventArgs<string>(_ItemKey));
			}
		}

		/// <summary>
		/// Raised after a node changes or is removed, with that node's item key.
		/// </summary>
		public event EventHandler<ItemChangedEventArgs<string>> OneNodeChanged;
		public event EventHandler<EventArgs> AllNodesChanged;

		#endregion

		#region IXmlSerialization Implementation

		/// <summary>
		/// Writes a Categories element with one Category (Name, Multiple) per managed category,
		/// then a Nodes element with one Node per entry in key order, all in the parent's
		/// namespace. A node that fails to serialize is logged and left out, and the rest is still
		/// written.
		/// </summary>
		public void GetObjectData(XmlElement _objectData, XmlSerializationContext _context)
		{
			lock (m_Lock)
			{
				var document = _objectData.OwnerDocument;

				// 1. Save the categories
				var categoriesElement = document.CreateElement("Categories", _objectData.NamespaceURI);
				foreach (var _category in m_JournalCategories)
				{
					var categoryElement = document.CreateElement("Category", _objectData.NamespaceURI);

					var nameElement = document.CreateElement("Name", _objectData.NamespaceURI);
					nameElement.InnerText = XmlSerialization.GetValueAsString(_category.Key);
					categoryElement.AppendChild(nameElement);

					var multipleValuesElement = document.CreateElement("Multiple", _objectData.NamespaceURI);
					multipleValuesElement.InnerText = XmlSerialization.GetValueAsString(_category.Value);
					categoryElement.AppendChild(multipleValuesElement);

					categoriesElement.AppendChild(categoryElement);
				}
				
				_objectData.AppendChild(categoriesElement);


				// 2. Save the journal's nodes.
				var nodesListElement = document.CreateElement("Nodes", _objectData.NamespaceURI);
				foreach (var node in m_InternalJournal)
				{
					try
					{
						var nodeElement = document.CreateElement("Node", _objectData.NamespaceURI);
						XmlSerialization.SerializeObjectAsXml(node.Value, nodeElement, _context);
						nodesListElement.AppendChild(nodeElement);
					}
					catch (Exception _e)
					{
						m_Logger.LogException(
							$"Error while serializing journal. Skipping item of key: {node.Key}.", _e);

					}
					
				}

				_objectData.AppendChild(nodesListElement);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Saves the whole journal on every node change, then forwards a new event with the same
		/// key. The event is raised after the lock is released, so handlers run without holding
		/// m_Lock.
		/// </summary>
		private void OnNodeChanged(object _sender, ItemChangedEventArgs<string> _e)
		{
			lock (m_Lock)
			{
				SaveToFile();
			}

			// Propagate the notification.
			OneNodeChanged.SafeRaiseEvent(this, new ItemChangedEventArgs<string>(_e.ItemKey));
		}

		/// <summary>
		/// Writes nothing when no filename is set or when the journal has no node. Serialization
		/// failures are logged, not thrown.
		/// </summary>
		private void SaveToFile()
		{
			lock (m_Lock)
			{
				if (string.IsNullOrEmpty(OutputFilename))
					return;

				if (m_InternalJournal.Count == 0)
					return;

				try
				{
					SaveToFile(SerializeToDocument());
				}
				catch (Exception _e)
				{
					m_Logger.LogException(
						"InfoJournal: Unable to save journal. Journal will not be persisted. " +
						"Journal can still be used but it will not be persisted between sessions.", _e);
				}
			}
		}

		/// <summary>
		/// Overwrites the target file with the document, indented by two spaces; write failures are
		/// logged and swallowed.
		/// </summary>
		private void SaveToFile(XmlDocument _document)
		{
			lock (m_Lock)
			{
				if (string.IsNullOrEmpty(OutputFilename))
					return;

				var writerSetting = new XmlWriterSettings
				{
					Indent = true,
					IndentChars = "  "
				};
				try
				{
					using (var writer = XmlWriter.Create(OutputFilename, writerSetting))
					{
						_document.WriteTo(writer);
					}
				}
				catch (Exception _e)
				{
					m_Logger.LogException(
						$"InfoJournal: Unable to write to {OutputFilename}. "+
						"Journal will not be persisted. " +
						"Journal can still be used but it will not be persisted between sessions.", _e);
				}
			}
		}

		/// <summary>
		/// Puts an XML declaration and an InfoJournal root around this journal's serialized data;
		/// TryLoadFromFile looks for that root name.
		/// </summary>
		private XmlDocument SerializeToDocument()
		{
			var doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			var infoJournal = doc.CreateElement("InfoJournal");

			lock (m_Lock)
			{
				XmlSerialization.SerializeObjectAsXml(this, infoJournal, null);
			}

			doc.AppendChild(infoJournal);
			return doc;
		}

		/// <summary>
		/// Returns null when the file is missing, cannot be parsed, has no InfoJournal root or
		/// fails to deserialize; errors are logged, never thrown. The loaded journal has no
		/// OutputFilename and does not save until one is set.
		/// </summary>
		public static InfoJournal TryLoadFromFile(string _filename)
		{
			InfoJournal infoJournal = null;

			if (!File.Exists(_filename))
				return null;

			try
			{
				using (var fileStream = new StreamReader(_filename))
				{
					var doc = new XmlDocument();
					try
					{
						doc.Load(fileStream);
					}
					catch(Exception _e)
					{
						m_Logger.LogException(
							"Error loading xml document", _e);
						return null;
					}
					

					var node = doc["InfoJournal"];
					if (node != null)
					{
						infoJournal = XmlSerialization.DeserializeObjectFromXml<InfoJournal>(node, null);
					}
				}
			}
			catch (Exception _e)
			{
				m_Logger.LogException(
					"Error loading journal file", _e);

				return null;
			}

			return infoJournal;
		}

		#endregion
	}
}
