/*
 * Declares the static System.IO.Directory operations as instance members with the same names,
 * parameters and return types, so a caller holding an IDirectory reaches the file system only
 * through these calls. The overload sets are kept whole, including the access-control and UTC time
 * forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;

namespace Selrodex.Core
{
  /// <summary>
  /// The System.IO.Directory operations as an interface, so file-system access can be replaced in
  /// tests; DirectoryWrapper forwards each one to Directory.
  /// </summary>
  public interface IDirectory
  {
    DirectoryInfo GetParent(string _path);
    DirectoryInfo CreateDirectory(string _path);
    /// <summary>
    /// Takes a Windows access-control descriptor that is applied to the folder as it is created.
    /// </summary>
    DirectoryInfo CreateDirectory(string _path, DirectorySecurity _directorySecurity);
    bool Exists(string _path);
    void SetCreationTime(string _path, DateTime _creationTime);
    void SetCreationTimeUtc(string _path, DateTime _creationTimeUtc);
    /// <summary>
    /// Each time has a local and a Utc form, and the Utc form is not shifted when the local clock's
    /// offset changes.
    /// </summary>
    DateTime GetCreationTime(string _path);
    DateTime GetCreationTimeUtc(string _path);
    void SetLastWriteTime(string _path, DateTime _lastWriteTime);
    void SetLastWriteTimeUtc(string _path, DateTime _lastWriteTimeUtc);
    DateTime GetLastWriteTime(string _path);
    DateTime GetLastWriteTimeUtc(string _path);
    void SetLastAccessTime(string _path, DateTime _lastAccessTime);
    void SetLastAccessTimeUtc(string _path, DateTime _lastAccessTimeUtc);
    DateTime GetLastAccessTime(string _path);
    DateTime GetLastAccessTimeUtc(string _path);
    DirectorySecurity GetAccessControl(string _path);
    DirectorySecurity GetAccessControl(string _path, AccessControlSections _includeSections);
    void SetAccessControl(string _path, DirectorySecurity _directorySecurity);
    string[] GetFiles(string _path);
    string[] GetFiles(string _path, string _searchPattern);
    /// <summary>
    /// SearchOption picks either the top folder only or every subfolder below it as well.
    /// </summary>
    string[] GetFiles(string _path, string _searchPattern, SearchOption _searchOption);
    string[] GetDirectories(string _path);
    string[] GetDirectories(string _path, string _searchPattern);
    string[] GetDirectories(string _path, string _searchPattern, SearchOption _searchOption);
    string[] GetFileSystemEntries(string _path);
    string[] GetFileSystemEntries(string _path, string _searchPattern);
    string[] GetFileSystemEntries(string _path, string _searchPattern, SearchOption _searchOption);
    /// <summary>
    /// The Enumerate forms return names lazily, as in Directory, so a caller can stop early on a
    /// large folder, while the Get forms build the whole array first.
    /// </summary>
    IEnumerable<string> EnumerateDirectories(string _path);
    IEnumerable<string> EnumerateDirectories(string _path, string _searchPattern);
    IEnumerable<string> EnumerateDirectories(string _path, string _searchPattern, SearchOption _searchOption);
    IEnumerable<string> EnumerateFiles(string _path);
    IEnumerable<string> EnumerateFiles(string _path, string _searchPattern);
    IEnumerable<string> EnumerateFiles(string _path, string _searchPattern, SearchOption _searchOption);
    IEnumerable<string> EnumerateFileSystemEntries(string _path);
    IEnumerable<string> EnumerateFileSystemEntries(string _path, string _searchPattern);
    IEnumerable<string> EnumerateFileSystemEntries(string _path, string _searchPattern, SearchOption _searchOption);
    string[] GetLogicalDrives();
    string GetDirectoryRoot(string _path);
    string GetCurrentDirectory();
    void SetCurrentDirectory(string _path);
    void Move(string _sourceDirName, string _destDirName);
    void Delete(string _path);
    /// <summary>
    /// With _recursive false this is the same as Delete(_path), which in Directory fails on a
    /// folder that is not empty.
    /// </summary>
    void Delete(string _path, bool _recursive);
  }
}
