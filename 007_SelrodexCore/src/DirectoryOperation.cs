/*
 * Provides two filesystem helpers. CopyDirectory copies a whole tree. CreateDirectoryIfNotExist
 * creates a directory chain and can give the built-in Users group inheritable Modify rights.
 * CopyDirectory builds each target path by swapping the source prefix for the target root. It
 * creates every subfolder before copying any file, so each file's destination folder already
 * exists.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Selrodex.Core
{
  public class DirectoryOperation
  {
    public static void CopyDirectory(string _sourceDirectoryPath, string _targetDirectoryPath, bool _overwriteExistingFiles)
    {
      if (!Directory.Exists(_targetDirectoryPath))
      {
        Directory.CreateDirectory(_targetDirectoryPath);
      }

      // Directories
      foreach (var dirPath in Directory.GetDirectories(_sourceDirectoryPath, "*", SearchOption.AllDirectories))
      {
        // The target is the target root plus the remainder after the source prefix. For example,
        // source C:\a with folder C:\a\b\c maps to target + \b\c.
        Directory.CreateDirectory(_targetDirectoryPath + dirPath.Substring(_sourceDirectoryPath.Length));
      }

      // Files
      foreach (var filePath in Directory.GetFiles(_sourceDirectoryPath, "*", SearchOption.AllDirectories))
      {
        var targetFilePath = _targetDirectoryPath + filePath.Substring(_sourceDirectoryPath.Length);

        // Without overwrite, existing target files stay untouched and only missing ones are
        // copied. With overwrite, every file is copied over.
        if (!File.Exists(targetFilePath) | _overwriteExistingFiles)
        {
          File.Copy(filePath, targetFilePath, _overwriteExistingFiles);
        }
      }
    }

    public static void CreateDirectoryIfNotExist(string _path, bool _allUsers = true)
    {
      var dirInfo = new DirectoryInfo(_path);

      if (dirInfo.Exists)
      {
        return;
      }

      // Missing ancestors are created first, top-down, by recursion.
      if (dirInfo.Parent?.Exists == false)
      {
        CreateDirectoryIfNotExist(dirInfo.Parent.FullName, _allUsers);
      }

      var directory = Directory.CreateDirectory(_path);

      if (_allUsers)
      {
        var everyoneIdentifier = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
        var directorySecurity = directory.GetAccessControl();
        // InheritOnly together with both inherit flags gives Modify to files and subfolders
        // created inside later, not to this directory itself.
        var directoryRule = new FileSystemAccessRule(
          everyoneIdentifier,
          FileSystemRights.Modify,
          InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
          PropagationFlags.InheritOnly,
          AccessControlType.Allow);
        directorySecurity.ModifyAccessRule(AccessControlModification.Add, directoryRule, out bool created);
        directory.SetAccessControl(directorySecurity);
      }
    }
  }
}
