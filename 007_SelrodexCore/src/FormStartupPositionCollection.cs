using System.Collections.Generic;

namespace Selrodex.Core
{
    /// <summary>
    /// The startup positions of the windows, keyed by window name.
    /// </summary>
    public class FormStartupPositionCollection : Dictionary<string, FormStartupPosition>
    {
    }
}
