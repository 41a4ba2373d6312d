/*
 * Base for firmware update handlers: subclasses implement UpdateFirmware and can use helpers to
 * check a package's SHA-1 hash and write it to disk. Extraction creates the directory if needed
 * and writes firmware.zip with the raw bytes, Version.info with the version list, and
 * firmware.zip.sha1 with the supplied hash in the sha1sum binary-mode line format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Milabex.Devices.Common.Firmware
{
  public abstract class BaseFirmwareUpdateHandler : IFirmwareUpdateHandler
  {
    public abstract FirmwareUpdateResult UpdateFirmware(byte[] _firmwarePackage, IEnumerable<DeviceFirmwareVersion> _firmwareVersions, byte[] _hashCode);

    /// <summary>
    /// Compares bytes in order, so a hash of different length or content gives false.
    /// </summary>
    protected bool ValidatePackageHash(byte[] _firmwarePackage, byte[] _hashCode)
    {
      var sha1 = SHA1.Create();
      byte[] hash = sha1.ComputeHash(_firmwarePackage);
      return hash.SequenceEqual(_hashCode);
    }

    protected void ExtractFirmwarePackage(byte[] _firmwarePackage, byte[] _hashCode, IEnumerable<DeviceFirmwareVersion> _firmwareVersions, string _extractionDirectoryName)
    {
      Console.WriteLine("Extracting package");

      if (!Directory.Exists(_extractionDirectoryName))
      {
        Directory.CreateDirectory(_extractionDirectoryName);
      }

      var firmwarePackagePath = Path.Combine(_extractionDirectoryName, "firmware.zip");
      using (FileStream fs = File.Create(firmwarePackagePath))
      {
        using (var bw = new BinaryWriter(fs))
        {
          bw.Write(_firmwarePackage);
        }
      }

      FirmwareVersionHelper.WriteFirmwareVersions(Path.Combine(_extractionDirectoryName, "Version.info"), _firmwareVersions);

      using (var sw = new StreamWriter(string.Format("{0}.sha1", firmwarePackagePath)))
      {
        // BitConverter yields uppercase pairs like 0A-FF; removing dashes gives 0AFF.
        var fileHash = BitConverter.ToString(_hashCode).Replace("-", string.Empty);
        sw.Write(string.Format("{0} *firmware.zip", fileHash));
      }
    }
  }
}
