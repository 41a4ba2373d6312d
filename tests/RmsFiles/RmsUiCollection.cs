using System;
using System.IO;
using Xunit;

namespace Tests.RmsFiles
{
    /// <summary>
    /// The RMS_UI tests share the program's static state (Common, Program.ParentForm), so they run
    /// one after another, in a working folder of their own: the window layout file
    /// (ApplicationState.config) goes to the working folder.
    /// </summary>
    [CollectionDefinition("RMS_UI")]
    public class RmsUiCollection : ICollectionFixture<WorkingFolder>
    {
    }

    public class WorkingFolder : IDisposable
    {
        readonly string m_Previous = Environment.CurrentDirectory;
        public readonly string Path = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "RmsUiTests_" + Guid.NewGuid().ToString("N"))).FullName;

        public WorkingFolder()
        {
            Environment.CurrentDirectory = Path;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = m_Previous;
            Directory.Delete(Path, true);
        }
    }
}
