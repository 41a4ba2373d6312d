/*
 * Offers DirectoryInfo helpers to filter visible subfolders and to spot system locations. The
 * static constructor runs once per process. It collects the path of every special folder plus all
 * its ancestors into one set. IsSpecialFolder then matches a directory's full path against that
 * set exactly and case-sensitively, so a subfolder inside a special folder does not match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Selrodex.Core
{
  public static class DirectoryInfoExtensions
  {
    private static readonly HashSet<string> UndeletableFolders = new HashSet<string>();

    static DirectoryInfoExtensions()
    {
      var specialFolders = Enum.GetValues(typeof(Environment.SpecialFolder));

      foreach (Environment.SpecialFolder specialFolderEnum in specialFolders)
      {
        var folderPath = Environment.GetFolderPath(specialFolderEnum);

        // GetFolderPath returns an empty string for folders that don't exist on this machine, so
        // those are skipped.
        if (!string.IsNullOrEmpty(folderPath))
        {
          UndeletableFolders.Add(folderPath);

          // Ancestors are added too, so drive roots and intermediate folders such as a user's
          // profile parent also count as special.
          foreach (var parentFolder in new DirectoryInfo(folderPath).GetParents())
          {
            UndeletableFolders.Add(parentFolder);
          }
        }
      }
    }

    public static IEnumerable<DirectoryInfo> GetValidDirectories(this DirectoryInfo _directory)
    {
      if (_directory == null || !_directory.Exists)
      {
        return Enumerable.Empty<DirectoryInfo>();
      }

      // Keeps only the immediate subfolders that have none of the Hidden, System or Temporary
      // attributes.
      return _directory.GetDirectories().Where(x => (x.Attributes & (FileAttributes.Hidden | FileAttributes.System | FileAttributes.Temporary)) == 0);
    }

    /// <summary>
    /// Returns true if the folder path ends with <c>Projects\Default</c> or <c>Projects\Default\Default</c>.
    /// </summary>
    /// <param name="_directory">Directory to check.</param>
    /// <returns>Whether the directory is a default project folder.</returns>
    public static bool IsDefaultFolder(this DirectoryInfo _directory)
    {
      if (_directory == null)
      {
        return false;
      }

      return _directory.FullName.EndsWith(@"Projects\Default") || _directory.FullName.EndsWith(@"Projects\Default\Default");
    }

    public static bool IsSpecialFolder(this DirectoryInfo _directory)
    {
      if (_directory == null)
      {
        return false;
      }

      return UndeletableFolders.Contains(_directory.FullName);
    }

    private static IEnumerable<string> GetParents(this DirectoryInfo _directory)
    {
      if (_directory != null)
      {
        var parent = _directory.Parent;

        // Climbs one level at a time until it reaches the root, whose Parent is null.
        while (parent != null)
        {
          if (!string.IsNullOrEmpty(parent.FullName))
          {
            yield return parent.FullName;
          }

          parent = parent.Parent;
        }
      }
    }
  }
}
