/*
 * Implements IDirectory by forwarding each member unchanged to the static System.IO.Directory
 * method with the same name and arguments. The wrapper holds no state. Results, exceptions and
 * side effects are those of the matching Directory call, so any instance behaves like any other.
 * Code written against IDirectory therefore gets plain filesystem behavior through this class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;

namespace Selrodex.Core
{
  public class DirectoryWrapper : IDirectory
  {
    public DirectoryInfo GetParent(string _path)
    {
      // Returns null when the path is already a root such as C:\.
      return Directory.GetParent(_path);
    }

    public DirectoryInfo CreateDirectory(string _path)
    {
      // Creates every missing directory along the path. If the directory already exists, it
      // returns it without error.
      return Directory.CreateDirectory(_path);
    }

    public DirectoryInfo CreateDirectory(string _path, DirectorySecurity _directorySecurity)
    {
      // The given security descriptor is applied to the directories this call creates.
      return Directory.CreateDirectory(_path, _directorySecurity);
    }

    public bool Exists(string _path)
    {
      // Returns false rather than throwing for null, empty, invalid or inaccessible paths.
      return Directory.Exists(_path);
    }

    public void SetCreationTime(string _path, DateTime _creationTime)
    {
      // The plain time members take and return local time, while the Utc variants use UTC.
      Directory.SetCreationTime(_path, _creationTime);
    }

    public void SetCreationTimeUtc(string _path, DateTime _creationTimeUtc)
    {
      Directory.SetCreationTimeUtc(_path, _creationTimeUtc);
    }

    public DateTime GetCreationTime(string _path)
    {
      return Directory.GetCreationTime(_path);
    }

    public DateTime GetCreationTimeUtc(string _path)
    {
      return Directory.GetCreationTimeUtc(_path);
    }

    public void SetLastWriteTime(string _path, DateTime _lastWriteTime)
    {
      Directory.SetLastWriteTime(_path, _lastWriteTime);
    }

    public void SetLastWriteTimeUtc(string _path, DateTime _lastWriteTimeUtc)
    {
      Directory.SetLastWriteTimeUtc(_path, _lastWriteTimeUtc);
    }

    public DateTime GetLastWriteTime(string _path)
    {
      return Directory.GetLastWriteTime(_path);
    }

    public DateTime GetLastWriteTimeUtc(string _path)
    {
      return Directory.GetLastWriteTimeUtc(_path);
    }

    public void SetLastAccessTime(string _path, DateTime _lastAccessTime)
    {
      Directory.SetLastAccessTime(_path, _lastAccessTime);
    }

    public void SetLastAccessTimeUtc(string _path, DateTime _lastAccessTimeUtc)
    {
      Directory.SetLastAccessTimeUtc(_path, _lastAccessTimeUtc);
    }

    public DateTime GetLastAccessTime(string _path)
    {
      return Directory.GetLastAccessTime(_path);
    }

    public DateTime GetLastAccessTimeUtc(string _path)
    {
      return Directory.GetLastAccessTimeUtc(_path);
    }

    public DirectorySecurity GetAccessControl(string _path)
    {
      // Reads the directory's Windows access control list. The overload below limits which
      // sections are read.
      return Directory.GetAccessControl(_path);
    }

    public DirectorySecurity GetAccessControl(string _path, AccessControlSections _includeSections)
    {
      return Directory.GetAccessControl(_path, _includeSections);
    }

    public void SetAccessControl(string _path, DirectorySecurity _directorySecurity)
    {
      // Writes the given access control list back to the directory.
      Directory.SetAccessControl(_path, _directorySecurity);
    }

    public string[] GetFiles(string _path)
    {
      // The Get overloads build the whole array before returning. The Enumerate overloads below
      // yield lazily, so their errors may surface during iteration instead.
      return Directory.GetFiles(_path);
    }

    public string[] GetFiles(string _path, string _searchPattern)
    {
      return Directory.GetFiles(_path, _searchPattern);
    }

    public string[] GetFiles(string _path, string _searchPattern, SearchOption _searchOption)
    {
      // SearchOption.AllDirectories searches the whole subtree rather than only the top level.
      return Directory.GetFiles(_path, _searchPattern, _searchOption);
    }

    public string[] GetDirectories(string _path)
    {
      return Directory.GetDirectories(_path);
    }

    public string[] GetDirectories(string _path, string _searchPattern)
    {
      return Directory.GetDirectories(_path, _searchPattern);
    }

    public string[] GetDirectories(string _path, string _searchPattern, SearchOption _searchOption)
    {
      return Directory.GetDirectories(_path, _searchPattern, _searchOption);
    }

    public string[] GetFileSystemEntries(string _path)
    {
      // File system entries include both files and subdirectories.
      return Directory.GetFileSystemEntries(_path);
    }

    public string[] GetFileSystemEntries(string _path, string _searchPattern)
    {
      return Directory.GetFileSystemEntries(_path, _searchPattern);
    }

    public string[] GetFileSystemEntries(string _path, string _searchPattern, SearchOption _searchOption)
    {
      return Directory.GetFileSystemEntries(_path, _searchPattern, _searchOption);
    }

    public IEnumerable<string> EnumerateDirectories(string _path)
    {
      // The enumeration starts producing results before the full listing is read.
      return Directory.EnumerateDirectories(_path);
    }

    public IEnumerable<string> EnumerateDirectories(string _path, string _searchPattern)
    {
      return Directory.EnumerateDirectories(_path, _searchPattern);
    }

    public IEnumerable<string> EnumerateDirectories(string _path, string _searchPattern, SearchOption _searchOption)
    {
      return Directory.EnumerateDirectories(_path, _searchPattern, _searchOption);
    }

    public IEnumerable<string> EnumerateFiles(string _path)
    {
      return Directory.EnumerateFiles(_path);
    }

    public IEnumerable<string> EnumerateFiles(string _path, string _searchPattern)
    {
      return Directory.EnumerateFiles(_path, _searchPattern);
    }

    public IEnumerable<string> EnumerateFiles(string _path, string _searchPattern, SearchOption _searchOption)
    {
      return Directory.EnumerateFiles(_path, _searchPattern, _searchOption);
    }

    public IEnumerable<string> EnumerateFileSystemEntries(string _path)
    {
      return Directory.EnumerateFileSystemEntries(_path);
    }

    public IEnumerable<string> EnumerateFileSystemEntries(string _path, string _searchPattern)
    {
      return Directory.EnumerateFileSystemEntries(_path, _searchPattern);
    }

    public IEnumerable<string> EnumerateFileSystemEntries(string _path, string _searchPattern, SearchOption _searchOption)
    {
      return Directory.EnumerateFileSystemEntries(_path, _searchPattern, _searchOption);
    }

    public string[] GetLogicalDrives()
    {
      // Returns drive root names, such as C:\.
      return Directory.GetLogicalDrives();
    }

    public string GetDirectoryRoot(string _path)
    {
      return Directory.GetDirectoryRoot(_path);
    }

    public string GetCurrentDirectory()
    {
      // The current directory is process-wide, so setting it affects every thread.
      return Directory.GetCurrentDirectory();
    }

    public void SetCurrentDirectory(string _path)
    {
      Directory.SetCurrentDirectory(_path);
    }

    public void Move(string _sourceDirName, string _destDirName)
    {
      // Move also renames. It throws if the destination already exists.
      Directory.Move(_sourceDirName, _destDirName);
    }

    public void Delete(string _path)
    {
      // Without the recursive flag, deleting a non-empty directory throws.
      Directory.Delete(_path);
    }

    public void Delete(string _path, bool _recursive)
    {
      // With the recursive flag true, all files and subdirectories are removed first.
      Directory.Delete(_path, _recursive);
    }
  }
}
