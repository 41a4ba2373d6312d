using System;
using System.IO;
using Xunit;

namespace Tests.RmsFiles
{
    /// <summary>
    /// The RMS_UI tests that start the program one test at a time share its static state (Common,
    /// Program.ParentForm), so they run one after another. RMS_UI keeps its window layout in
    /// ApplicationState.config in the working folder (the test folder): the collection starts
    /// and ends without one, so that no run or later test restores the windows of another.
    /// </summary>
    [CollectionDefinition("RMS_UI")]
    public class RmsUiCollection : ICollectionFixture<RmsUiCollection.NoWindowLayout>
    {
        public class NoWindowLayout : IDisposable
        {
            public NoWindowLayout()
            {
                File.Delete("ApplicationState.config");
            }

            public void Dispose()
            {
                File.Delete("ApplicationState.config");
            }
        }
    }
}
