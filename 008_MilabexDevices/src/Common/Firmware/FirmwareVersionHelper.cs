/*
 * Reads and writes firmware version lists as XML whose root holds FirmwareVersion elements with
 * Id, Version and ReleaseDate attributes. Lists come from a Version.info file under the
 * application base directory, from the Version.info entry inside a firmware zip, or, when the info
 * file is absent, from a built-in list of three entries at version "0". WriteFirmwareVersions
 * emits the same layout the loaders parse, so written files read back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Milabex.Devices.Common.Firmware
{
  public static class FirmwareVersionHelper
  {
    static IEnumerable<DeviceFirmwareVersion> LoadFirmwareVersions(string _firmwareVersionPath)
    {
      var doc = XDocument.Load(_firmwareVersionPath);
      return LoadFirmwareVersions(doc);
    }

    /// <summary>
    /// Only direct root children named FirmwareVersion are read; a missing attribute throws
    /// NullReferenceException, and ToList evaluates everything before returning.
    /// </summary>
    static IEnumerable<DeviceFirmwareVersion> LoadFirmwareVersions(XDocument _firmwareVersionDocument)
    {
      return _firmwareVersionDocument.Root.Elements().Where(e => e.Name == "FirmwareVersion").Select(element => new DeviceFirmwareVersion()
      {
        FirmwareId = element.Attribute("Id").Value,
        VersionNumber = element.Attribute("Version").Value,
        ReleaseDate = DateTime.Parse(element.Attribute("ReleaseDate").Value, CultureInfo.InvariantCulture)
      }).ToList();
    }

    /// <summary>
    /// Yields the same three entries on each enumeration, each with version "0" and one fixed
    /// release date.
    /// </summary>
    static IEnumerable<DeviceFirmwareVersion> GetDefaultFirmwareVersions()
    {
      yield return new DeviceFirmwareVersion()
      {
        FirmwareId = "Scorpion.MonoHost",
        VersionNumber = "0",
        ReleaseDate = DateTime.Parse("1/1/2000", CultureInfo.InvariantCulture)
      };
      yield return new DeviceFirmwareVersion()
      {
        FirmwareId = "SerialBootloader",
        VersionNumber = "0",
        ReleaseDate = DateTime.Parse("1/1/2000", CultureInfo.InvariantCulture)
      };
      yield return new DeviceFirmwareVersion()
      {
        FirmwareId = "DSPIC_Payload",
        VersionNumber = "0",
        ReleaseDate = DateTime.Parse("1/1/2000", CultureInfo.InvariantCulture)
      };
    }

    /// <summary>
    /// Relative paths resolve against the application base directory, not the current directory;
    /// Path.Combine leaves an absolute path unchanged.
    /// </summary>
    public static IEnumerable<DeviceFirmwareVersion> ReadFirmwareVersionsFromInfoFile(string _relativeFirmwareVersionPath)
    {
      var firmwareVersionPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _relativeFirmwareVersionPath);
      return File.Exists(firmwareVersionPath) ? LoadFirmwareVersions(firmwareVersionPath) : GetDefaultFirmwareVersions();
    }

    /// <summary>
    /// Throws if the archive has no Version.info entry; parsing completes inside the using block
    /// because the loader returns a finished list.
    /// </summary>
    public static IEnumerable<DeviceFirmwareVersion> ReadFirmwareVersionsFromZipFile(string _relativeFirmwareZipFilePath)
    {
      var combinedZipFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _relativeFirmwareZipFilePath);
      using (ZipArchive archive = ZipFile.OpenRead(combinedZipFilePath))
      {
        return LoadFirmwareVersions(XDocument.Load(archive.GetEntry("Version.info").Open()));
      }
    }

    public static void WriteFirmwareVersions(string _firmwareVersionPath, IEnumerable<DeviceFirmwareVersion> _firmwareVersions)
    {
      using (var sw = new StreamWriter(_firmwareVersionPath))
      {
        sw.WriteLine("<FirmwareVersions>");
        foreach (var firmwareVersion in _firmwareVersions)
        {
          // The invariant "d" format writes month/day/year, which the loader's invariant
          // DateTime.Parse reads back.
          sw.WriteLine(string.Format("<FirmwareVersion Id=\"{0}\" Version=\"{1}\" ReleaseDate=\"{2}\" />", firmwareVersion.FirmwareId, firmwareVersion.VersionNumber, firmwareVersion.ReleaseDate.ToString("d", CultureInfo.InvariantCulture)));
        }

        sw.WriteLine("</FirmwareVersions>");
      }
    }
  }
}
