using System;

namespace Selrodex.Core
{
    /// <summary>
    /// Represents an attribute that stores the version number of the assembly. This
    /// class is abstract and needs to be inherited with the proper
    /// AttributeTargets set for it to function correctly. You can define multiple
    /// attributes of this class for an assembly.
    ///
    /// See http://msdn.microsoft.com/en-us/library/sw480ze8.aspx for an example usage.
    ///
    /// An example of a derived class:
    ///
    ///   [AttributeUsage(AttributeTargets.Assembly, Inherited=false, AllowMultiple = false)]
    ///   public class AssemblyProductVersionAttribute : SelrodexVersionAttribute
    ///   {
    ///     public AssemblyProductVersionAttribute(string _version) : base(_version) {}
    ///   }
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = true, AllowMultiple = true)]
    public abstract class SelrodexVersionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new SelrodexVersionAttribute with the given version string.
        /// </summary>
        public SelrodexVersionAttribute(string _version)
        {
            // Every overload wraps its arguments in a SelrodexVersion and holds no other state.
            Version = new SelrodexVersion(_version);
        }

        /// <summary>
        /// Major, minor and revision are bytes, so each is limited to 0 to 255.
        /// </summary>
        public SelrodexVersionAttribute(
            byte _major,
            byte _minor,
            SelrodexVersionQualifier _versionQualifier,
            byte _revision)
        {
            Version = new SelrodexVersion(_major, _minor, _versionQualifier, _revision);
        }

        /// <summary>
        /// Build and ciBuild are int rather than byte, so they can go past 255.
        /// </summary>
        public SelrodexVersionAttribute(
            byte _major,
            byte _minor,
            SelrodexVersionQualifier _versionQualifier,
            byte _revision,
            bool _isPrivateBuild,
            bool _isMaintenanceBuild,
            int _build,
            int _ciBuild)
        {
            Version = new SelrodexVersion(_major, _minor, _versionQualifier, _revision, _isPrivateBuild, _isMaintenanceBuild, _build, _ciBuild);
        }

        /// <summary>
        /// Set only by the constructors, so the value is fixed once the attribute instance exists.
        /// </summary>
        public SelrodexVersion Version { get; private set; }
    }
}
