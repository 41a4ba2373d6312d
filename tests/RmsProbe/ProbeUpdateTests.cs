/*
 * Makes a temporary folder look like a removable drive, then drives the probe window's log export,
 * USB update and feed update against it. USBDrive is pointed at a mounts file and a block-device
 * folder written under that temporary folder. The constructor sets up that fixture before each
 * test, and Dispose puts the system paths back and deletes the folder. Feed builds the XML
 * description of an installer, with its SHA512 checksum. That description is packed beside the
 * installer in the drive's update package. It is also served as the update feed by a local HTTP
 * listener whose installer bytes differ from the ones the checksum was taken over.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using RMS_UI;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using RMS_UI.USB;
using Xunit;
using static Tests.RmsProbe.Probe;

namespace Tests.RmsProbe
{
    /// <summary>
    /// A drive that the system reports as removable (a mount whose block device has its removable
    /// flag set), the log exported to it, and the software updates from it and from the feed.
    /// </summary>
    [Collection("RMS_UI")]
    public class ProbeUpdateTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder with a fresh
        /// GUID in its name and no drive files are shared between tests.
        /// </summary>
        readonly string m_Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "RmsProbeDrive_" + Guid.NewGuid().ToString("N"))).FullName;
        readonly string m_Drive;

        public ProbeUpdateTests()
        {
            // The drive folder's name holds a space, which the mounts line below has to escape.
            m_Drive = Directory.CreateDirectory(Path.Combine(m_Folder, "usb stick")).FullName;
            Directory.CreateDirectory(Path.Combine(m_Folder, "block", "sdz1"));
            // Only sdz1 gets a removable flag of "1"; the root device /dev/vda has no entry in the
            // block folder.
            File.WriteAllText(Path.Combine(m_Folder, "block", "sdz1", "removable"), "1\n");
            // Spaces in a mount point are written as the octal escape \040, as in /proc/mounts, so
            // the line names the real drive folder.
            File.WriteAllText(Path.Combine(m_Folder, "mounts"), "/dev/vda / ext4 rw 0 0\n/dev/sdz1 " + m_Drive.Replace(" ", "\\040") + " vfat rw 0 0\n");
            // These are static settings, so they stay in force for every later test until Dispose
            // restores them.
            USBDrive.MountsFile = Path.Combine(m_Folder, "mounts");
            USBDrive.BlockDeviceFolder = Path.Combine(m_Folder, "block");
        }

        public void Dispose()
        {
            // Restores the Linux system locations so tests outside this class read the real mounts
            // and block devices.
            USBDrive.MountsFile = "/proc/mounts";
            USBDrive.BlockDeviceFolder = "/sys/class/block";
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// Returns the text of the label named label_Status inside the updater, where the updater
        /// reports offers and failures.
        /// </summary>
        static string Status(AutoUpdaterControl Updater)
        {
            return Get<Label>(Updater, "label_Status").Text;
        }

        /// <summary>An update feed or package description for Installer, at Version.</summary>
        static XmlDocument Feed(string Version, string Url, byte[] Installer)
        {
            XmlDocument feed = new XmlDocument();
            // SHA512 over the installer bytes; BitConverter gives pairs such as "AB-CD", and
            // removing the dashes and lowercasing leaves 128 lowercase hex characters.
            string sum = BitConverter.ToString(SHA512.Create().ComputeHash(Installer)).Replace("-", "").ToLowerInvariant();
            // The parts are joined as plain text without escaping, so Version and Url must hold no
            // XML special characters.
            feed.LoadXml("<item><version>" + Version + "</version><url>" + Url + "</url><changelog>https://updates.example/rms/changes.html</changelog><checksum algorithm=\"SHA512\">" + sum + "</checksum></item>");
            return feed;
        }

        /// <summary>Writes an update package (.rms) holding the installer and its description to the drive.</summary>
        void Package()
        {
            byte[] installer = Encoding.ASCII.GetBytes("installer");
            // The checksum in this description matches the installer bytes packed next to it, so
            // any refusal is not down to the checksum.
            XmlDocument description = Feed("9.8.7.6", "https://updates.example/rms/RMS.exe", installer);
            // The package is a zip archive with the .rms extension, holding the entries update.xml
            // and RMS.exe.
            using (ZipArchive zip = ZipFile.Open(Path.Combine(m_Drive, "update.rms"), ZipArchiveMode.Create))
            {
                using (Stream s = zip.CreateEntry("update.xml").Open())
                    description.Save(s);
                using (Stream s = zip.CreateEntry("RMS.exe").Open())
                    s.Write(installer, 0, installer.Length);
            }
        }

        [Fact]
        public void ExportLog_CopiesTheLogToTheRemovableDrive()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Until(() => Get<object>(control, "AvailableUSBDrive") != null, "the drive to be found");
                // The drive is expected with a trailing slash after the folder path.
                Assert.Equal(m_Drive + "/", Get<DriveDetails>(control, "AvailableUSBDrive").DriveName);
                using (new DialogAnswers(true))
                {
                    Click(control, "button3D_Export_Log");
                    // Exactly one file matching RMSLog_*.txt must appear on the drive.
                    Until(() => Directory.GetFiles(m_Drive, "RMSLog_*.txt").Length == 1, "the log on the drive");
                }
            });
        }

        [Fact]
        public void UsbUpdate_RefusesThePackage_AndInstallsNothingOfIt()
        {
            // The package is written before the window opens, so it is already on the drive when
            // the drive is found.
            Package();
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Until(() => Get<object>(control, "AvailableUSBDrive") != null, "the drive to be found");
                AutoUpdaterControl updater = Get<AutoUpdaterControl>(control, "AUC");
                using (DialogAnswers answers = new DialogAnswers(true))
                {
                    Click(control, "button3D_USB_Update");
                    // The test waits until one of the messages recorded in answers.Shown starts
                    // with "Update failed".
                    Until(() => answers.Shown.Any(m => m.StartsWith("Update failed")), "the package to be refused");
                }
                // After the refusal the updater stays hidden and no UpdateCheck.xml is left under
                // the temp "rms" folder.
                Assert.False(updater.Visible);
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "rms", "UpdateCheck.xml")));
            });
        }

        [Fact]
        public void FeedUpdate_OffersANewerVersion_AndRefusesAnInstallerThatFailsItsChecksum()
        {
            // Port 0 lets the system choose a free port; the listener is stopped at once so
            // HttpListener can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string host = "http://127.0.0.1:" + port;
            byte[] installer = Encoding.ASCII.GetBytes("installer");
            // The feed's checksum is taken over "installer", while the server sends "tampered" for
            // RMS.exe, so the download must fail the check.
            string feed = Feed("99.0.0.0", host + "/rms/RMS.exe", installer).OuterXml;
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(host + "/");
                server.Start();
                // The background thread answers requests until GetContext throws once the listener
                // is closed at the end of the using block; the empty catch ends the thread there.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext request = server.GetContext();
                            // Routing by path: the feed for /rms/Release/UpdateCheck.xml, the
                            // altered installer for /rms/RMS.exe, and an empty body with 404 for
                            // anything else.
                            byte[] body = request.Request.Url.AbsolutePath == "/rms/Release/UpdateCheck.xml" ? Encoding.UTF8.GetBytes(feed)
                                : request.Request.Url.AbsolutePath == "/rms/RMS.exe" ? Encoding.ASCII.GetBytes("tampered") : new byte[0];
                            request.Response.StatusCode = body.Length > 0 ? 200 : 404;
                            request.Response.OutputStream.Write(body, 0, body.Length);
                            request.Response.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }) { IsBackground = true }.Start();
                // Points the program's update host at the local server, so the update check
                // fetches the feed above.
                ProbeScorpion2Tests.Setting("RMS_UI.UpdateHost", host);
                Run(RMS_Attached_Device.RMSHead.RMS, control =>
                {
                    AutoUpdaterControl updater = Get<AutoUpdaterControl>(control, "AUC");
                    Click(control, "button3D_Software_Update");
                    Until(() => updater.Visible && Status(updater).Contains("99.0.0.0"), "the newer version to be offered, not: " + Status(updater));
                    // InstallUpdate returns false, and the status names the checksum mismatch
                    // rather than a download error.
                    Assert.False(updater.InstallUpdate());
                    Assert.Contains("does not match its checksum", Status(updater));
                });
            }
        }
    }
}
