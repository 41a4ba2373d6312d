/*
 * Exercises the XML layer, starting with Settings and NoteElement. Both serialize through a
 * constructor taking (XmlElement, XmlSerializationContext) and write back through GetObjectData.
 * The facts round-trip whole documents and serialize assorted values into a single element. They
 * also parse assembly-qualified names and persist a local config file and an info journal. The
 * version type is checked, along with the two assembly attributes above, which the attribute fact
 * reads back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;
using Selrodex.Core;
using Xunit;

[assembly: SelrodexApplicationVersion("2.1B4.7", 2024, 5, 6)]
[assembly: SelrodexProductVersion("PRB", "Probe", "1.0R2")]

namespace Tests.Core
{
    /// <summary>
    /// Reading and writing must use the same key for each field, because the constructor reads back
    /// exactly what GetObjectData wrote.
    /// </summary>
    public class Settings : IXmlSerialization
    {
        public string Name;
        public SelrodexVersion Version;
        /// <summary>
        /// Starts as an empty array, not null.
        /// </summary>
        public int[] Gains = new int[0];
        public IPAddress Address;
        public DayOfWeek Day;

        public Settings() { }

        public Settings(XmlElement _objectData, XmlSerializationContext _context)
        {
            Name = _objectData.GetValue("Name");
            Version = _objectData.GetObject<SelrodexVersion>("Version");
            Gains = _objectData.GetValuesAs<int>("Gains");
            // When the element has no Address, it falls back to null.
            Address = _objectData.GetValueAs<IPAddress>("Address", null);
            // The type argument is inferred from the default, so a missing Day becomes Monday.
            Day = _objectData.GetValueAs("Day", DayOfWeek.Monday);
        }

        public void GetObjectData(XmlElement _objectData, XmlSerializationContext _context)
        {
            _objectData.SetValue("Name", Name);
            _objectData.SetObject("Version", Version);
            _objectData.SetValuesAs("Gains", Gains);
            _objectData.SetValueAs("Address", Address);
            _objectData.SetValueAs("Day", Day);
        }
    }

    /// <summary>
    /// Journal payload holding one Text value, read and written under the same key.
    /// </summary>
    public class NoteElement : InfoJournalInfoElement
    {
        public string Text;

        public NoteElement(string _text) { Text = _text; }

        public NoteElement(XmlElement _objectData, XmlSerializationContext _context) { Text = _objectData.GetValue("Text"); }

        public override void GetObjectData(XmlElement _objectData, XmlSerializationContext _context) => _objectData.SetValue("Text", Text);
    }

    /// <summary>XML serialization and its helpers, local config storage, versions and the info journal.</summary>
    public class XmlTests
    {
        [Fact]
        public void ObjectRoundTripsThroughAnXmlDocument()
        {
            var settings = new Settings { Name = "probe", Version = new SelrodexVersion("1.2B3.4"), Gains = new[] { 3, 5 }, Address = IPAddress.Loopback, Day = DayOfWeek.Friday };

            // Returns the document as text, which is why the assertion checks for the XML
            // declaration prefix.
            var text = settings.CreateXmlDocumentFromObject();
            var copy = XmlSerializationUtilities.GetObjectFromXmlDocument<Settings>(text);

            Assert.StartsWith("<?xml", text);
            Assert.Equal("probe", copy.Name);
            Assert.Equal(settings.Version, copy.Version);
            // The ".4" suffix of "1.2B3.4" is what marks this version as a maintenance build.
            Assert.True(copy.Version.IsMaintenanceBuild);
            Assert.Equal(new[] { 3, 5 }, copy.Gains);
            Assert.Equal(IPAddress.Loopback, copy.Address);
            Assert.Equal(DayOfWeek.Friday, copy.Day);
            // The clone is made by serializing and then deserializing.
            Assert.Equal("probe", settings.CloneUsingXmlSerialization<Settings>().Name);
        }

        [Fact]
        public void SerializeStoresTheTypeAndPicksTheKind()
        {
            var element = XmlUtilities.CreateDocument("Item").DocumentElement;
            // Each value, null and the collections included, overwrites the same element in turn.
            // Deserialize must rebuild an equal value, compared item by item for the list and the
            // dictionary.
            var values = new object[] { 42, "text", Guid.NewGuid(), new DateTime(2020, 1, 2, 3, 4, 5), typeof(Settings), new List<int> { 1, 2 }, new Dictionary<string, int> { ["gain"] = 3 }, null };
            foreach (var value in values)
            {
                XmlSerialization.Serialize(value, element);
                Assert.Equal(value, XmlSerialization.Deserialize(element));
            }
            // Binary data holding another type than the stored one is refused.
            var other = XmlUtilities.CreateDocument("Item").DocumentElement;
            XmlSerialization.Serialize(new System.Collections.ArrayList { 1 }, other);
            XmlSerialization.SetStoredType(typeof(List<int>), other);
            // The payload was written for ArrayList but the stored type now says List<int>, so
            // deserializing refuses it.
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => XmlSerialization.Deserialize(other));
            XmlSerialization.Serialize(new Settings(), element);
            Assert.Equal(typeof(Settings), XmlSerialization.GetStoredType(element));
            // XmlTests has no form the serializer accepts, so it throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => XmlSerialization.Serialize(new XmlTests(), element));
        }

        [Fact]
        public void QualifiedNameInfoSplitsANameWhoseTypeNameAlsoStartsTheNamespace()
        {
            // The name is the segment after the last dot before the first comma.
            // "PlatformUtilities" only starts with the type name "Platform", so it stays part of
            // the namespace.
            var info = QualifiedNameInfo.Parse("Selrodex.PlatformUtilities.Platform, Selrodex.Platform, Version=1.2.0.0, Culture=neutral, PublicKeyToken=null");
            Assert.Equal("Platform", info.Name);
            Assert.Equal("Selrodex.PlatformUtilities", info.Namespace);
            Assert.Equal("Selrodex.PlatformUtilities.Platform", info.Fullname);
            Assert.Equal("Selrodex.Platform", info.Assembly);
            Assert.Equal("1.2.0.0", info.Version);
            Assert.Equal("neutral", info.Culture);
            Assert.Equal("null", info.PublicKeyToken);

            // With no dot in the type part, the namespace is empty and Fullname equals Name.
            info = QualifiedNameInfo.Parse("Platform, Selrodex.Platform, Version=1.2.0.0, Culture=neutral, PublicKeyToken=null");
            Assert.Equal(("Platform", "", "Platform", "Selrodex.Platform"), (info.Name, info.Namespace, info.Fullname, info.Assembly));
        }

        [Fact]
        public void LocalConfigStorageKeepsItemsAndWindowPositionsInItsFile()
        {
            // A unique file name keeps runs from reading each other's stored items.
            var fileName = "LocalConfigStorage-" + Guid.NewGuid().ToString("N") + ".xml";
            var storage = new DefaultLocalConfigStorage(fileName);
            try
            {
                storage.Items["Probe.Gain"] = 12.5;
                storage.Items["Probe.Version"] = new SelrodexVersion("3.1R2");
                storage.FormStartupPositions.Add("Main", new FormStartupPosition(new Rectangle(10, 20, 640, 480)));
                // Keys take the Module.Name form used above; a key with no module part is refused.
                Assert.Throws<ArgumentException>(() => storage.Items["NoModule"] = 1);
                // The items are written to the file now, so the second instance below can read
                // them back.
                storage.ForceSerialize();

                var reloaded = new DefaultLocalConfigStorage(fileName);
                // The default's type, here double, sets the type the stored value is returned as.
                Assert.Equal(12.5, reloaded.GetOrDefault("Probe.Gain", 0.0));
                Assert.Equal(new SelrodexVersion("3.1R2"), reloaded.GetOrDefault<SelrodexVersion>("Probe.Version"));
                // A missing key returns the supplied fallback.
                Assert.Equal("fallback", reloaded.GetOrDefault("Probe.Missing", "fallback"));
                Assert.Equal(new Rectangle(10, 20, 640, 480), reloaded.FormStartupPositions["Main"].Bounds);
            }
            finally
            {
                storage.Reset(false);
            }
        }

        [Fact]
        public void VersionParsesFormatsAndCompares()
        {
            var beta = new SelrodexVersion("1.2B3");
            Assert.Equal("1.2B3", beta.ToString());
            Assert.Equal(SelrodexVersionQualifier.Beta, beta.VersionQualifier);
            // A D…T5 version keeps its full text and counts as a private build.
            Assert.Equal("1.2D3T5", new SelrodexVersion("1.2D3T5").ToString());
            Assert.True(new SelrodexVersion("1.2D3T5").IsPrivateBuild);
            // Passing true shortens the output to major and minor only.
            Assert.Equal("1.2", new SelrodexVersion("1.2B3.4").ToString(true));
            // Unparsable text is kept, with its spaces dropped.
            Assert.Equal("notaversion", new SelrodexVersion("not a version").ToString());
            // Equals also accepts the version as a string.
            Assert.True(beta.Equals("1.2B3"));
            Assert.False(beta.Equals(new SelrodexVersion("1.2R3")));
            // At equal numbers, Beta sorts before the R-qualified version.
            Assert.True(beta.CompareTo(new SelrodexVersion("1.2R3")) < 0);
            // Minor numbers compare as numbers, so 2 sorts before 10.
            Assert.True(beta.CompareTo(new SelrodexVersion("1.10B1")) < 0);
            // Same base 1.2B3: the T9 build sorts before the .1 maintenance build.
            Assert.True(new SelrodexVersion("1.2B3T9").CompareTo(new SelrodexVersion("1.2B3.1")) < 0);
            Assert.Equal('Q', SelrodexVersion.GetVersionQualifierCodeAsChar(SelrodexVersionQualifier.Qualified));

            var element = XmlUtilities.CreateDocument("Version").DocumentElement;
            XmlSerialization.Serialize(beta, element);
            // The qualifier is stored by its enum name.
            Assert.Equal("Beta", element["VersionQualifier"].InnerText);
            Assert.Equal(beta, XmlSerialization.Deserialize(element));
        }

        [Fact]
        public void VersionKeepsItsCIBuildThroughXml()
        {
            var version = new SelrodexVersion(1, 2, SelrodexVersionQualifier.Beta, 3, false, true, 4, 17);
            var element = XmlUtilities.CreateDocument("Version").DocumentElement;
            XmlSerialization.Serialize(version, element);
            // The CIBuild value of 17 survives serialization.
            Assert.Equal(17, ((SelrodexVersion)XmlSerialization.Deserialize(element)).CIBuild);
        }

        [Fact]
        public void VersionAttributesAreReadFromTheAssembly()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var application = assembly.GetSelrodexApplicationVersionAttribute();
            Assert.Equal(new SelrodexVersion("2.1B4.7"), application.Version);
            // ReleaseDate is built from the year, month and day arguments of the attribute above.
            Assert.Equal(new DateTime(2024, 5, 6), application.ReleaseDate);
            // Product attributes are keyed by their code, "PRB".
            Assert.Equal("Probe", assembly.GetSelrodexProductVersionAttributes()["PRB"].Name);
        }

        [Fact]
        public void InfoJournalSavesOnChangeAndLoadsBack()
        {
            var file = Path.Combine(Path.GetTempPath(), "journal-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var journal = new InfoJournal();
                // The second argument chooses between one value per node (Note) and an indexed
                // list (History).
                journal.ManageCategory("Note", false);
                journal.ManageCategory("History", true);
                // With OutputFilename set, each change is written at once, so the file is loaded
                // below without an explicit save.
                journal.OutputFilename = file;
                var changed = new List<string>();
                journal.OneNodeChanged += (_s, _e) => changed.Add(_e.ItemKey);

                journal["Probe/Head/A"]["Note"].Value = new NoteElement("calibrated");
                journal["Probe/Head/A"]["History"].Add(new NoteElement("one"));
                journal["Probe/Head/A"]["History"].Add(new NoteElement("two"));
                // Three changes raise one OneNodeChanged each, all for the same node key.
                Assert.Equal(new[] { "Probe/Head/A", "Probe/Head/A", "Probe/Head/A" }, changed);
                // Managing an existing category again with a different mode throws.
                Assert.Throws<InvalidOperationException>(() => journal.ManageCategory("Note", true));

                var loaded = InfoJournal.TryLoadFromFile(file);
                Assert.Equal(new[] { "Probe/Head/A" }, loaded.NodeNames);
                Assert.Equal("calibrated", ((NoteElement)loaded["Probe/Head/A"]["Note"].Value).Text);
                Assert.Equal("two", ((NoteElement)loaded["Probe/Head/A"]["History"][1]).Text);
                // A missing file yields null, not an exception.
                Assert.Null(InfoJournal.TryLoadFromFile(file + ".missing"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
