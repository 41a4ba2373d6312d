using System.Drawing;
using System.Xml;

namespace Selrodex.Core
{
    /// <summary>
    /// The saved bounds of a window, restored when it opens again (see WindowExtension.GetBounds
    /// and SetBounds). Stored in the local config storage under the window's name.
    /// </summary>
    public class FormStartupPosition : IXmlSerialization
    {
        #region Constructors

        public FormStartupPosition(Rectangle _bounds)
        {
            Bounds = _bounds;
        }

        public FormStartupPosition(XmlElement _objectData, XmlSerializationContext _context)
        {
            Bounds = new Rectangle(
                _objectData.GetValueAs("X", 0),
                _objectData.GetValueAs("Y", 0),
                _objectData.GetValueAs("Width", 0),
                _objectData.GetValueAs("Height", 0));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Position and size of the window.
        /// </summary>
        public Rectangle Bounds { get; set; }

        #endregion

        #region IXmlSerialization

        public void GetObjectData(XmlElement _objectData, XmlSerializationContext _context)
        {
            _objectData.SetValueAs("X", Bounds.X);
            _objectData.SetValueAs("Y", Bounds.Y);
            _objectData.SetValueAs("Width", Bounds.Width);
            _objectData.SetValueAs("Height", Bounds.Height);
        }

        #endregion
    }
}
