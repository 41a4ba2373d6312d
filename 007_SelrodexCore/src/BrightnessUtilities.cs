using Microsoft.Win32;
using NLog;
using System;
using System.Management;
using System.Runtime.InteropServices;

namespace Selrodex.Core
{
    /// <summary>
    /// Brightness levels are read once in the static constructor. An empty array turns brightness
    /// control off, and every setter then returns early.
    /// </summary>
    public static class BrightnessUtilities
    {
        static BrightnessUtilities()
        {
            // Reads the desktop flag from LocalConfigStorage on first use of this class, so a
            // later change to that flag has no effect until restart.
            m_BrightnessLevels = GetBrightnessLevels();
        }

        /// <summary>
        /// Gets the current brightness in percentage.
        /// </summary>
        /// <returns>The current brightness in percentage.</returns>
        public static int GetBrightness()
        {
            // With no reported levels, the display is treated as full brightness and 100 is
            // returned.
            if (nBrightnessLevels == 0)
                return 100;
            byte nBrightness = 100;
            using (var mos = new ManagementObjectSearcher(m_WMIScope, m_GetBrightnessQuery))
            {
                try
                {
                    using (var moc = mos.Get())
                    {
                        if (moc != null)
                        {
                            foreach (ManagementObject mo in moc)
                            {
                                // Only the first monitor instance is read. A ManagementException
                                // leaves the result at 100.
                                nBrightness = (byte)mo.GetPropertyValue("CurrentBrightness");
                                break;
                            }
                        }
                    }
                }
                catch (ManagementException)
                {
                }
            }

            return nBrightness;
        }

        /// <summary>
        /// Sets a precentage of brightness.
        /// </summary>
        /// <param name="_percent">The percent to set between 10 and 100.</param>
        public static void SetBrightnessPercent(int _percent)
        {
            if (m_BrightnessLevels == null || m_BrightnessLevels.Length == 0)
                return;

            // Values outside 0 up to the highest level are ignored rather than clamped; with
            // levels ending at 100, a request of 101 does nothing.
            if (_percent < 0 || _percent > m_BrightnessLevels[m_BrightnessLevels.Length - 1])
                return;

            // Requests from 0 to 9 are raised to the minimum of 10.
            if (_percent < m_MinimumBrightnessPercentValue)
            {
                _percent = m_MinimumBrightnessPercentValue;
            }

            byte nextUpBrightness = 100;
            // Takes the first level at or above the request. This and the range check above both
            // rely on the levels being in ascending order; with levels 5, 25, 50, 75, 100 a
            // request of 30 gives 50.
            foreach (byte brightness in m_BrightnessLevels)
            {
                if (brightness >= _percent)
                {
                    nextUpBrightness = brightness;
                    break;
                }
            }

            SetBrightness(nextUpBrightness);
        }

        private static int nBrightnessLevels => m_BrightnessLevels.Length;

        /// <summary>
        /// Gets the list of available brightness level of the current active monitor.
        /// </summary>
        /// <returns>The list of available brightness level of the current active monitor or an empty array when no monitor available.</returns>
        private static byte[] GetBrightnessLevels()
        {
            // The empty array is the result for desktops, for WMI failures and when no monitor
            // instance is returned.
            byte[] brightnessLevels = new byte[] { };

            // Keys in the Configuration module come from the localConfigStorage section of the
            // application config file.
            bool bIsDesktop = LocalConfigStorage.GetOrDefault<bool>("Configuration.IsDesktop", false);

            // Bypass for desktop, it would return only 100% values and we don't want to bring some confusions for
            // users accidently pushing some buttons.
            // We also do not want to support desktop use brightness since the internet tells us that we should not
            // change brightness for them.
            if (!bIsDesktop)
            {
                using (var mos = new ManagementObjectSearcher(m_WMIScope, m_GetBrightnessQuery))
                {
                    try
                    {
                        using (var moc = mos.Get())
                        {
                            if (moc != null)
                            {
                                foreach (ManagementObject mo in moc)
                                {
                                    // Only the first monitor's level list is kept.
                                    brightnessLevels = (byte[])mo.GetPropertyValue("Level");
                                    break;
                                }
                            }
                        }
                    }
                    catch (ManagementException)
                    {
                    }
                }
            }

            return brightnessLevels;
        }

        /// <summary>
        /// Sets LCD brightness in percentage to the specified target value.
        /// </summary>
        /// <param name="targetBrightness">The targeted brightness value.</param>
        private static void SetBrightness(byte targetBrightness)
        {
            // This means either the method or the property is not supported.
            // When laptop is on Battery mode however it could be that it is supported but not reported so we just skip it
            // until we have the right information.
            if (nBrightnessLevels == 0)
                return;

            // First standard way to change Brightness, works on Standard Lenovo Laptop
            var scope = m_WMIScope;
            var query = new SelectQuery("WmiMonitorBrightnessMethods");
            using (var mos = new ManagementObjectSearcher(scope, query))
            {
                // Arguments follow WmiSetBrightness order: the timeout first, then the brightness
                // value.
                var parameters = new object[]
                {
                    uint.MaxValue,
                    targetBrightness
                };

                // WMI failures are swallowed so the power plan path below still runs.
                try
                {
                    using (var moc = mos.Get())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            mo.InvokeMethod("WmiSetBrightness", parameters);
                            m_Logger.Info($"Brightness setted to [{targetBrightness}]");
                            break;
                        }
                    }
                }
                catch (ManagementException)
                {
                }
            }

            // Custom method for some Lenovo Modele (i.e. T480, T480s)
            IntPtr schemeGuid = Marshal.AllocHGlobal(Marshal.SizeOf(Win32PInvoke.ReddyPowerSchemeGuid));
            // The power API takes GUID pointers, so each GUID is copied into unmanaged memory.
            Marshal.StructureToPtr(Win32PInvoke.ReddyPowerSchemeGuid, schemeGuid, false);

            IntPtr subScheme = Marshal.AllocHGlobal(Marshal.SizeOf(Win32PInvoke.DisplaySubGroupGuid));
            Marshal.StructureToPtr(Win32PInvoke.DisplaySubGroupGuid, subScheme, false);

            Guid actualBrightnessGuid = Win32PInvoke.ReddyPowerSchemeBrightnessGuid;

            m_Logger.Info($"Seting Reddy Power Plan brightness AC setting to [{targetBrightness}]");
            // Both the AC and DC indexes are written so the value applies on mains and on battery.
            // A nonzero result is only logged, never thrown.
            uint result = Win32PInvoke.PowerWriteACValueIndex(IntPtr.Zero, schemeGuid, subScheme, ref actualBrightnessGuid, targetBrightness);
            if (result != 0)
            {
                m_Logger.Error($"Could not set 'Set Reddy Power Plan brightness AC' setting from power configuration API with value [{targetBrightness}].");
            }

            m_Logger.Info($"Seting Reddy Power Plan brightness DC setting to [{targetBrightness}]");
            result = Win32PInvoke.PowerWriteDCValueIndex(IntPtr.Zero, schemeGuid, subScheme, ref actualBrightnessGuid, targetBrightness);
            if (result != 0)
            {
                m_Logger.Error($"Could not set 'Set Reddy Power Plan brightness DC' setting from power configuration API with value [{targetBrightness}].");
            }

            // Custom method for some Lenovo Models need a commit when using the API
            m_Logger.Info("Committing Reddy Power Scheme");
            // Runs even when either write above failed; each failure is only logged.
            result = Win32PInvoke.PowerSetActiveScheme(IntPtr.Zero, schemeGuid);
            if (result != 0)
            {
                m_Logger.Error($"Could not commit 'Set Reddy Power Plan brightness' setting from power configuration API with value [{targetBrightness}].");
            }

            Marshal.FreeHGlobal(subScheme);
            Marshal.FreeHGlobal(schemeGuid);
        }

        /// <summary>
        /// Both the read query and the set method use the root\WMI namespace.
        /// </summary>
        private static readonly ManagementScope m_WMIScope = new ManagementScope("root\\WMI");
        private static readonly SelectQuery m_GetBrightnessQuery = new SelectQuery("WmiMonitorBrightness");
        /// <summary>
        /// Lower bound applied by SetBrightnessPercent.
        /// </summary>
        private static readonly int m_MinimumBrightnessPercentValue = 10;
        private static readonly byte[] m_BrightnessLevels;
        private static readonly ILogger m_Logger = LogManager.GetCurrentClassLogger();
    }
}
