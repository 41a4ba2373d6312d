using System;
using System.IO;
namespace Selrodex.Core
{
    /// <summary>
    /// Utility class that encapsulates resource creation and disposal.
    /// </summary>
    public static class ResourceUtilities {

        /// <summary>
        /// Gets a packaged file.
        /// </summary>
        public static byte[] GetPackagedFile( string _fileName ) => File.ReadAllBytes( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, _fileName ) );
    }
}
