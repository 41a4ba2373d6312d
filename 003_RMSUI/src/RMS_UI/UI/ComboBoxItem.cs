using System.Windows;

namespace RMS_UI.UI
{
    /// <summary>
    /// An extended ComboBoxItem class we can use to set enabled or not.
    /// </summary>
    public class ComboBoxItem
    {
        public string Text { get; set; }
        /// <summary>
        /// This is only a flag; any greying or blocking of the entry happens outside this class.
        /// </summary>
        public bool Enabled { get; set; }
    }
}
