using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace RMS_UI.USB
{
    /// <summary>
    /// A removable drive found by USBDrive. DriveName is the drive's root with a trailing
    /// separator (E:\ or /media/usb/), so a file name can be joined to it directly.
    /// </summary>
    public class DriveDetails
    {
        public string DriveName { get; set; }
    }

    /// <summary>
    /// Watches the removable drives and the game controllers as they come and go. A drive is
    /// removable when the system says so: its DriveType on Windows, the kernel's "removable" flag of
    /// the block device behind the mount on Linux.
    /// </summary>
    public class USBDrive
    {
        public delegate void USBChangedEvent();
        public delegate void USBDriveConnectedEvent(DriveDetails SelectedDrive);

        /// <summary>Raised when a removable drive or a game controller is attached.</summary>
        public event USBChangedEvent OnUSBInserted_Event;
        /// <summary>Raised when a removable drive or a game controller is taken away.</summary>
        public event USBChangedEvent OnUSBRemoved_Event;
        /// <summary>Raised with the first removable drive, or null when none is left.</summary>
        public event USBDriveConnectedEvent OnUSBDriveConnected_Event;

        /// <summary>Where Linux lists the mounted file systems and the block devices.</summary>
        public static string MountsFile = "/proc/mounts";
        public static string BlockDeviceFolder = "/sys/class/block";
        /// <summary>How often the drives are looked at once watching.</summary>
        public static int WatchPeriod_ms = 1000;

        private Timer m_Watch;
        private List<string> m_Devices = new List<string>();
        private readonly object m_Lock = new object();

        /// <summary>
        /// Reports the removable drive present now through OnUSBDriveConnected_Event, and from then
        /// on watches for drives and controllers coming and going.
        /// </summary>
        public void USBDriveLetters()
        {
            lock (m_Lock)
            {
                m_Devices = AttachedDevices();
                if (m_Watch == null)
                    m_Watch = new Timer(Watch, null, WatchPeriod_ms, WatchPeriod_ms);
            }
            OnUSBDriveConnected_Event?.Invoke(FirstDrive());
        }

        /// <summary>Stops watching.</summary>
        public void Stop()
        {
            lock (m_Lock)
            {
                m_Watch?.Dispose();
                m_Watch = null;
            }
        }

        private void Watch(object state)
        {
            List<string> now = AttachedDevices();
            bool inserted, removed;
            lock (m_Lock)
            {
                inserted = now.Except(m_Devices).Any();
                removed = m_Devices.Except(now).Any();
                m_Devices = now;
            }
            if (inserted)
                OnUSBInserted_Event?.Invoke();
            if (removed)
                OnUSBRemoved_Event?.Invoke();
            if (inserted || removed)
                OnUSBDriveConnected_Event?.Invoke(FirstDrive());
        }

        private static DriveDetails FirstDrive()
        {
            string name = RemovableDrives().FirstOrDefault();
            return name == null ? null : new DriveDetails { DriveName = name };
        }

        /// <summary>The removable drives and the game controllers attached now.</summary>
        private static List<string> AttachedDevices()
        {
            List<string> devices = RemovableDrives();
            if (Directory.Exists("/dev/input"))
                devices.AddRange(Directory.GetFiles("/dev/input", "js*"));
            return devices;
        }

        /// <summary>The roots of the removable drives, each ending with a separator.</summary>
        public static List<string> RemovableDrives()
        {
            List<string> drives = new List<string>();
            try
            {
                if (Environment.OSVersion.Platform != PlatformID.Unix)
                {
                    foreach (DriveInfo drive in DriveInfo.GetDrives())
                    {
                        if (drive.DriveType == DriveType.Removable && drive.IsReady)
                            drives.Add(drive.RootDirectory.FullName);
                    }
                    return drives;
                }
                foreach (string line in File.ReadAllLines(MountsFile))
                {
                    string[] fields = line.Split(' ');
                    if (fields.Length < 2 || !fields[0].StartsWith("/dev/"))
                        continue;
                    string device = Path.Combine(BlockDeviceFolder, Path.GetFileName(fields[0]));
                    // A partition's flag is its disk's, one folder up.
                    if (IsSet(Path.Combine(device, "removable")) || IsSet(Path.Combine(device, "..", "removable")))
                        drives.Add(fields[1].Replace("\\040", " ").TrimEnd('/') + "/");
                }
            }
            catch (Exception)
            {
            }
            return drives;
        }

        private static bool IsSet(string flagFile)
        {
            return File.Exists(flagFile) && File.ReadAllText(flagFile).Trim() == "1";
        }
    }
}
