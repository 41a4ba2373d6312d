/*
 * Deep-copies an object by writing it into a throwaway XML document, then reading a new T back
 * from that document's root element.
 */
namespace Selrodex.Core
{
    public static class CloneableUtilities
    {
        public static T CloneUsingXmlSerialization<T>(this IXmlSerialization _object)
        {
            var doc = XmlUtilities.CreateDocument("T");
            var context = new XmlSerializationContext { IsRootTypeSerialized = false };
            XmlSetUtilities.SetObject(doc.DocumentElement, _object, context);
            var element = doc.DocumentElement;
            return XmlGetUtilities.GetObject<T>(element);
        }
    }
}
