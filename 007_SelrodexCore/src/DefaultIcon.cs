/*
 * Reads the default icon location from local configuration, as an absolute URI, and loads it as a
 * WPF image. It yields null when the setting is missing, blank or not absolute, or when loading
 * throws.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Selrodex.Core
{
  public static class DefaultIcon
  {
    public static ImageSource ImageSource
    {
      get
      {
        try
        {
          if (Uri != null)
          {
            return BitmapFrame.Create(Uri);
          }
        }
        catch (Exception) { }

        return null;
      }
    }

    public static Uri Uri
    {
      get
      {
        var uriString = LocalConfigStorage.GetOrDefault("Configuration.DefaultIconUri", String.Empty);

        if (!String.IsNullOrWhiteSpace(uriString) && Uri.TryCreate(uriString, UriKind.Absolute, out var uri))
        {
          return uri;
        }

        return null;
      }
    }
  }
}
