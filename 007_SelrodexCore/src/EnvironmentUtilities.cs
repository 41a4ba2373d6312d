/*
 * Works out which Windows release is running, once, in the static constructor. It reads the
 * registry ProductName and matches it against release numbers, and it also offers direct checks
 * based on Environment.
 */
using Microsoft.Win32;
using System;

namespace Selrodex.Core
{
    public static class EnvironmentUtilities
    {
        public static readonly OSVersion OSVersion;

        static EnvironmentUtilities()
        {
            OSVersion oSVersion = OSVersion.Undefined;
            string oSName = GetOSName();
            // The checks run in this order, so a name containing "7" wins over "8" or "10". An
            // empty or unmatched name leaves the value Undefined.
            if (oSName.Contains("7"))
            {
                oSVersion = OSVersion.Windows7;
            }
            else if (oSName.Contains("8"))
            {
                oSVersion = OSVersion.Windows8Or81;
            }
            else if (oSName.Contains("10"))
            {
                oSVersion = OSVersion.Windows10;
            }
            OSVersion = oSVersion;
        }

        private static string GetOSName()
        {
            string value = string.Empty;
            if (Registry.LocalMachine != null)
            {
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
                if (registryKey != null)
                {
                    value = (registryKey.GetValue("ProductName") as string ?? string.Empty);
                }
            }
            return value;
        }

        /// <summary>
        /// This uses the Environment version numbers rather than the registry name, so it can
        /// disagree with OSVersion.
        /// </summary>
        public static bool IsWindows7 => (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1);

        public static bool IsWindows64Bits => Environment.Is64BitOperatingSystem;
    }
}
