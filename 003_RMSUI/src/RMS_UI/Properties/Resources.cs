namespace RMS_UI.Properties
{
    /// <summary>Files bundled with the program.</summary>
    internal static class Resources
    {
        /// <summary>
        /// The installer helper written beside an update taken from a USB drive. The vendor's
        /// program is not part of this source, so this is an empty placeholder.
        /// </summary>
        internal static byte[] RMS_Downgrade_Upgrade
        {
            get { return new byte[0]; }
        }
    }
}
