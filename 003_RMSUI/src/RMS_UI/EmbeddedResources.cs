using System.Drawing;
using System.Reflection;

namespace RMS_UI
{
    /// <summary>Images embedded in RMS_UI.exe, loaded by manifest name such as "RMS_UI.Graphics.RAZ.png".</summary>
    public static class EmbeddedResources
    {
        public static Image LoadImage(string manifestName)
        {
            // The stream stays open for the image's lifetime, as Image.FromStream requires.
            return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestName));
        }
    }
}
