using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace System.Runtime.CompilerServices
{
    /// <summary>Marks a method that runs when the assembly loads (a C# module initializer; net48 has no such type).</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Tests.RmsFiles
{
    /// <summary>
    /// The RMS_UI tests that start the program one test at a time share its static state (Common,
    /// Program.ParentForm), so they run one after another, and apart from the other tests, whose
    /// timing the windows would disturb. RMS_UI keeps its window layout in
    /// ApplicationState.config in the working folder: a test run, and this
    /// collection, start and end without one, so that no run or later test restores the windows
    /// of another (the main window restores them while it loads, pumping messages).
    /// </summary>
    [CollectionDefinition("RMS_UI", DisableParallelization = true)]
    public class RmsUiCollection : ICollectionFixture<RmsUiCollection.NoWindowLayout>
    {
        [ModuleInitializer]
        internal static void StartWithoutWindowLayout()
        {
            File.Delete("ApplicationState.config");
        }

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
