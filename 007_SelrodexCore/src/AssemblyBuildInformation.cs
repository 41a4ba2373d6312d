/*
 * Reads an assembly's DebuggableAttribute to tell how it was built: a disabled JIT optimizer marks
 * a Debug build, anything else Release. Current computes this once for the assembly containing
 * this class and reuses the cached instance afterwards.
 */
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Selrodex.Core
{
    public class AssemblyBuildInformation
    {

        private static AssemblyBuildInformation m_CurrentAssemblyCompileInformation;
        public static AssemblyBuildInformation Current
        {
            // Inlining this getter into a caller from another assembly could make
            // GetExecutingAssembly below report that caller's assembly instead.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (m_CurrentAssemblyCompileInformation == null)
                {
                    m_CurrentAssemblyCompileInformation = GetInformation(Assembly.GetExecutingAssembly());
                }

                return m_CurrentAssemblyCompileInformation;
            }
        }


        public enum BuildType
        {
            None,
            Debug,
            Release
        }

        public enum DebugInformationType
        {
            None,
            Full,
            PdbOnly
        }

        public BuildType Build
        {
            get; private set;
        }

        public bool HasDebuggableAttribute
        {
            get;
            private set;
        }

        public DebugInformationType DebugInformation
        {
            get;
            private set;
        }

        public bool IsJITOptimizerDisabled
        {
            get;
            private set;
        }

        public static AssemblyBuildInformation GetInformation(Assembly _targetAssembly)
        {
            AssemblyBuildInformation result = new AssemblyBuildInformation();

            // A null argument falls back to the executing assembly.
            var attributes = (_targetAssembly ?? Assembly.GetExecutingAssembly()).GetCustomAttributes(typeof(DebuggableAttribute), false);

            // Only the first DebuggableAttribute counts; with none, the assembly is treated as
            // Release while HasDebuggableAttribute and DebugInformation stay at false and None.
            if (attributes.Length > 0)
            {
                var customAttribute = attributes[0] as DebuggableAttribute;

                if (customAttribute != null)
                {
                    result.HasDebuggableAttribute = true;
                    result.IsJITOptimizerDisabled = customAttribute.IsJITOptimizerDisabled;

                    result.Build = customAttribute.IsJITOptimizerDisabled ? BuildType.Debug : BuildType.Release;
                    // The Default flag has value 1, so flags Default|DisableOptimizations give
                    // Full, while IgnoreSymbolStoreSequencePoints alone gives PdbOnly.
                    result.DebugInformation = (customAttribute.DebuggingFlags & DebuggableAttribute.DebuggingModes.Default) != 0 ? DebugInformationType.Full : DebugInformationType.PdbOnly;
                }
            }
            else
            {
                result.IsJITOptimizerDisabled = false;
                result.Build = BuildType.Release;
            }

            return result;
        }
    }
}
