/*
 * Points the current AppDomain at a different configuration file and makes ConfigurationManager
 * reload it: the new path goes into the APP_CONFIG_FILE slot, then ResetConfiguration clears
 * ConfigurationManager's cached private static state by reflection so the next read rebuilds it.
 */
using NLog;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Selrodex.Core
{
    public static class AppConfigurationUtil
    {
        public static void SetConfigurationFile(string _newFile)
        {
            string directoryName = Path.GetDirectoryName(_newFile);

            // A bare file name has no directory part, so it is resolved next to the current config
            // file, e.g. "b.config" with current "dir\a.config" becomes "dir\b.config".
            if (string.IsNullOrEmpty(directoryName))
            {
                directoryName = Path.GetDirectoryName(AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE").ToString());
                directoryName = Path.Combine(directoryName, _newFile);
            }
            else
            {
                directoryName = _newFile;
            }

            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", directoryName);
            AppConfigurationUtil.ResetConfiguration();
        }

        public static void ResetConfiguration()
        {
            const BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic;

            typeof(ConfigurationManager).GetField("s_initState", flags).SetValue(null, 0);
            typeof(ConfigurationManager).GetField("s_configSystem", flags).SetValue(null, null);
            typeof(ConfigurationManager).Assembly.GetTypes().Where(x => x.FullName == "System.Configuration.ClientConfigPaths").First().GetField("s_current", flags).SetValue(null, null);
        }
    }
}
