/*
 * Static helpers that look up local network interfaces and fetch the time over SNTP. GetIpAddress
 * and GetPhysicalAddress enumerate every interface on each call. One matches on the hardware
 * address, the other on each interface's first unicast address, so the two are inverses only for
 * that first address. IsNetworkAvailable combines the two private predicates declared at the end
 * of the class, and excludes adapters described as virtual only while a debugger is attached.
 * Every member returns a sentinel (IPAddress.None, PhysicalAddress.None, false or
 * DateTime.MinValue) instead of throwing.
 */
using NLog;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace Selrodex.Core
{
    public static class NetworkUtilities
    {
        /// <summary>
        /// Returns the first unicast address of the first interface whose hardware address equals
        /// the argument. An interface that matches but has no unicast address is passed over, and
        /// the search goes on.
        /// </summary>
        public static IPAddress GetIpAddress(PhysicalAddress physicalAddress)
        {
            try
            {
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface nc in nics)
                {
                    if (nc.GetPhysicalAddress().Equals(physicalAddress))
                    {
                        IPInterfaceProperties properties = nc.GetIPProperties();
                        if (properties.UnicastAddresses.Count > 0)
                        {
                            return properties.UnicastAddresses[0].Address;
                        }
                    }
                }
                // Reached when no interface matches or every match has no unicast address; any
                // exception gives the same sentinel.
                return IPAddress.None;
            }
            catch
            {
                return IPAddress.None;
            }
        }

        public static bool IsNetworkAvailable
        {
            get
            {
                try
                {
                    Func<NetworkInterface, bool> isNetworkAvailable;
                    // The debugger check is made on every read, so the filter can differ between a
                    // debug session and a normal run on the same machine.
                    if (Debugger.IsAttached)
                    {
                        // Take care of real network not beeing detected when debugging from a VM.
                        isNetworkAvailable = s => s_DetectAvailNetworkFunction(s) && !s_DetectVirualAdaptorFunction(s);
                    }
                    else
                    {
                        isNetworkAvailable = s => s_DetectAvailNetworkFunction(s);
                    }

                    // True as soon as one interface passes the chosen predicate; no match, or an
                    // empty interface list, gives false.
                    return NetworkInterface.GetAllNetworkInterfaces().Any(isNetworkAvailable);
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Error(ex, "Error while checking for network");
                    return false;
                }
            }
        }

        /// <summary>
        /// Only the first unicast address of each interface is compared, so an interface whose
        /// matching address is second or later is not found.
        /// </summary>
        public static PhysicalAddress GetPhysicalAddress(IPAddress iPaddress)
        {
            try
            {
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface nc in nics)
                {
                    IPInterfaceProperties properties = nc.GetIPProperties();
                    if (properties.UnicastAddresses.Count > 0 && properties.UnicastAddresses[0].Address.Equals(iPaddress))
                    {
                        return nc.GetPhysicalAddress();
                    }
                }

                return PhysicalAddress.None;
            }
            catch
            {
                return PhysicalAddress.None;
            }
        }

        /// <summary>
        /// Returns the server's transmit timestamp when the SNTP client connects and the response
        /// is valid. A failed connection, an invalid response and any exception all give
        /// DateTime.MinValue, so callers must test for that value.
        /// </summary>
        public static DateTime GetInternetTime()
        {
            try
            {
                SNTPClient client = new SNTPClient();
                if (client.Connect())
                {
                    SNTPResponse response = client.RequestResponse();

                    if (response.IsValid)
                        return response.TransmitTimestamp;
                }
            }
            catch (Exception)
            {
                //swallow
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Case-insensitive, current-culture search for "virtual" anywhere in the adapter
        /// description.
        /// </summary>
        static Func<NetworkInterface, bool> s_DetectVirualAdaptorFunction = s => s.Description.IndexOf("virtual", 0, StringComparison.CurrentCultureIgnoreCase) >= 0;
        /// <summary>
        /// An interface counts as available only when it is Up and is neither loopback nor tunnel;
        /// any other operational status counts as unavailable.
        /// </summary>
        static Func<NetworkInterface, bool> s_DetectAvailNetworkFunction = s => s.OperationalStatus == OperationalStatus.Up &&
                                                                                    s.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                                                                                    s.NetworkInterfaceType != NetworkInterfaceType.Tunnel;

    }

}
