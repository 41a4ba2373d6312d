using System;
using System.Windows.Media;

namespace Selrodex.Core
{
    /// <summary>
    /// Return a paired color and a name to be used together
    /// </summary>
    public class SimpleColorInfo
    {
        /// <summary>
        /// Color is a WPF media color struct, so its default is transparent black (all channels
        /// zero).
        /// </summary>
        public Color Color { get; set; }
        public String Name { get; set; }
    }
}
