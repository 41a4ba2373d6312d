using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using RMS_UI.UI;

namespace RMS_UI
{
    /// <summary>
    /// The software update panel. StartUpdate reads the update information (an XML feed with
    /// version, url, changelog and checksum), says whether that version is to be installed, and
    /// on Update downloads the installer, checks it against the feed's checksum and starts it;
    /// an installer whose checksum does not match, or a feed without a checksum, is refused.
    /// </summary>
    public partial class AutoUpdaterControl : UserControl
    {
        /// <summary>How the panel shows itself: CustomUI is the program's own panel.</summary>
        public enum UpdateMode { CustomUI }

        public delegate void closeUpdaterEvent();
        /// <summary>Raised when Close is pressed.</summary>
        public event closeUpdaterEvent OnCloseUpdateEvent;

        /// <summary>How long a feed or an installer may take to arrive.</summary>
        public int Timeout_ms = 15000;

        ThemeControls _theme = new ThemeControls();
        Version m_Version;
        string m_InstallerUrl;
        string m_Checksum;
        string m_ChecksumAlgorithm;

        public AutoUpdaterControl(UpdateMode Mode)
        {
            InitializeComponent();
            Visible = false;
            BackColor = _theme.colour_Background_Light;
            label_Title.BackColor = _theme.colour_Hatch1;
            label_Title.ForeColor = _theme.colour_Text_Light;
        }

        /// <summary>The version of the program running.</summary>
        public static Version InstalledVersion
        {
            get { return typeof(AutoUpdaterControl).Assembly.GetName().Version; }
        }

        /// <summary>
        /// Reads the update information at url (http, https or file). A remote feed is offered only
        /// when its version is newer than the one installed; a local package (an update carried on
        /// a drive) whenever its version differs, so that it can also go back to an older version.
        /// </summary>
        public void StartUpdate(string url, bool remote, bool local)
        {
            button_Update.Enabled = false;
            m_InstallerUrl = null;
            try
            {
                XmlDocument feed = new XmlDocument();
                feed.XmlResolver = null;
                feed.Load(new MemoryStream(Download(url)));
                m_Version = new Version(Element(feed, "version").InnerText.Trim());
                m_InstallerUrl = Element(feed, "url").InnerText.Trim();
                XmlElement checksum = feed.GetElementsByTagName("checksum")[0] as XmlElement;
                m_Checksum = checksum?.InnerText.Trim();
                m_ChecksumAlgorithm = checksum?.GetAttribute("algorithm");
                XmlNode changelog = feed.GetElementsByTagName("changelog")[0];

                bool offer = local ? m_Version != InstalledVersion : m_Version > InstalledVersion;
                if (offer)
                {
                    label_Status.Text = "Version " + m_Version + " is available (installed: " + InstalledVersion + ")."
                        + (changelog == null ? "" : Environment.NewLine + "Changes: " + changelog.InnerText.Trim());
                    button_Update.Enabled = true;
                }
                else
                {
                    label_Status.Text = "The installed version " + InstalledVersion + " is up to date.";
                }
            }
            catch (Exception ex)
            {
                label_Status.Text = "The update information could not be read:" + Environment.NewLine + ex.Message;
            }
        }

        private static XmlNode Element(XmlDocument feed, string name)
        {
            XmlNode node = feed.GetElementsByTagName(name)[0];
            if (node == null)
                throw new InvalidDataException("The update information has no " + name + ".");
            return node;
        }

        private byte[] Download(string url)
        {
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                // file:///C:/... names a Windows path; file:///tmp/... and file:////tmp/... (a
                // rooted path put after file:///) a Unix one.
                string path = Uri.UnescapeDataString(url.Substring(5)).TrimStart('/');
                return File.ReadAllBytes(path.Contains(":") ? path : "/" + path);
            }
            WebRequest request = WebRequest.Create(new Uri(url));
            request.Timeout = Timeout_ms;
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream data = new MemoryStream())
            {
                stream.CopyTo(data);
                return data.ToArray();
            }
        }

        /// <summary>
        /// Downloads the installer, checks its checksum and starts it; the program then closes so
        /// that the installer can replace it. Returns false, saying why, when anything fails.
        /// </summary>
        public bool InstallUpdate()
        {
            try
            {
                byte[] installer = Download(m_InstallerUrl);
                HashAlgorithm hash = string.IsNullOrEmpty(m_ChecksumAlgorithm) ? null : HashAlgorithm.Create(m_ChecksumAlgorithm.Trim().ToUpperInvariant());
                if (hash == null || string.IsNullOrEmpty(m_Checksum))
                {
                    label_Status.Text = "The update was refused: it gives no checksum that can be checked.";
                    return false;
                }
                if (!string.Equals(BitConverter.ToString(hash.ComputeHash(installer)).Replace("-", ""), m_Checksum, StringComparison.OrdinalIgnoreCase))
                {
                    label_Status.Text = "The update was refused: the installer does not match its checksum.";
                    return false;
                }
                string folder = Path.Combine(Path.GetTempPath(), "rms_update");
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, m_InstallerUrl.Split('/', '\\').Last());
                File.WriteAllBytes(path, installer);
                label_Status.Text = "Installing version " + m_Version + "...";
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = false, WorkingDirectory = folder });
                Program.LogDebugLine?.Invoke("Update " + m_Version + " started: " + path);
                Application.Exit();
                return true;
            }
            catch (Exception ex)
            {
                label_Status.Text = "The update failed:" + Environment.NewLine + ex.Message;
                return false;
            }
        }

        private void button_Update_Click(object sender, EventArgs e)
        {
            button_Update.Enabled = false;
            InstallUpdate();
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            OnCloseUpdateEvent?.Invoke();
        }
    }
}
