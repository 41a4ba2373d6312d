using System;
using System.Linq;

namespace Selrodex.Core
{
    /// <summary>
    /// A simple class adding information to handle assemblyQualifiedName strings.
    /// </summary>
    public class QualifiedNameInfo
    {
        private static readonly Func<char, bool> m_NotComma = c => c != ',';

        /// <summary>
        /// Creates an instance of <see cref="QualifiedNameInfo"/> from an assemblyQualifiedName string.
        /// </summary>
        /// <param name="_assemblyQualifiedName">An assembly qualified name</param>
        /// <returns>A new instance of <see cref="QualifiedNameInfo"/></returns>
        public static QualifiedNameInfo Parse(string _assemblyQualifiedName)
        {
            // The type name is parsed first because every other part is found by searching for it.
            var typeName = ParseTypeName(_assemblyQualifiedName);
            var @namespace = ParseNamespace(_assemblyQualifiedName, typeName);
            var @assembly = ParseAssembly(_assemblyQualifiedName, typeName);
            var version = ParseVersion(_assemblyQualifiedName, typeName);
            var culture = ParseCulture(_assemblyQualifiedName, typeName);
            var publicKeyToken = ParsePublicKeyToken(_assemblyQualifiedName, typeName);

            return new QualifiedNameInfo
            {
                Name = typeName,
                Namespace = @namespace,
                Assembly = @assembly,
                Version = version,
                Culture = culture,
                PublicKeyToken = publicKeyToken,
                AssemblyQualifiedName = _assemblyQualifiedName
            };
        }

        #region Parsing methods
        private static string ParseTypeName(string _assemblyQualifiedName)
        {
            var indexOf = _assemblyQualifiedName.IndexOf('.');
            var indexOfHook = _assemblyQualifiedName.IndexOf('`');
            var indexOfComma = _assemblyQualifiedName.IndexOf(',');

            if (indexOf != -1 && (indexOfHook <= -1 || indexOfHook >= indexOf) && indexOfComma >= indexOf)
            {
                return ParseTypeName(_assemblyQualifiedName.Substring(indexOf + 1)).Trim();
            }
            
            // A backtick marks a generic type, so the name runs to the last ']' to keep its
            // bracketed type arguments, which contain commas. Without a backtick the input must
            // contain a comma, or Substring(0, -1) throws.
            return indexOfHook > -1 
                ? _assemblyQualifiedName.Substring(0, _assemblyQualifiedName.LastIndexOf(']') + 1) 
                : _assemblyQualifiedName.Substring(0, indexOfComma);
        }

        private static string ParseNamespace(string _assemblyQualifiedName, string _className)
        {
            var indexOf = _assemblyQualifiedName.IndexOf(_className + ",");

            // Drops the dot before the type name. A name with no namespace is found at index 0,
            // and its namespace is empty.
            return _assemblyQualifiedName.Substring(0, Math.Max(indexOf - 1, 0)).Trim();
        }

        private static string ParseAssembly(string _assemblyQualifiedName, string _typeName)
        {
            // Skips past the type name and its comma, so the next run without a comma is the
            // assembly name, "Asm" in the example above.
            var remainder = _assemblyQualifiedName.Substring(_assemblyQualifiedName.IndexOf(_typeName + ",") + _typeName.Length + 1);

            return string.Concat(remainder.TakeWhile(m_NotComma)).Trim();
        }


        private static string ParseVersion(string _assemblyQualifiedName, string _typeName)
        {
            var remainder = _assemblyQualifiedName.Substring(_assemblyQualifiedName.IndexOf(_typeName + ",") + _typeName.Length + 1);
            const string VERSION_KEY = "Version=";
            var indexOf = remainder.IndexOf(VERSION_KEY);
            var searchForComma = remainder.Substring(indexOf + VERSION_KEY.Length);

            return string.Concat(searchForComma.TakeWhile(m_NotComma)).Trim();
        }

        private static string ParseCulture(string _assemblyQualifiedName, string _typeName)
        {
            var remainder = _assemblyQualifiedName.Substring(_assemblyQualifiedName.IndexOf(_typeName + ",") + _typeName.Length + 1);
            const string CULTURE_KEY = "Culture=";
            var indexOf = remainder.IndexOf(CULTURE_KEY);
            var searchForComma = remainder.Substring(indexOf + CULTURE_KEY.Length);

            return string.Concat(searchForComma.TakeWhile(m_NotComma)).Trim();
        }

        private static string ParsePublicKeyToken(string _assemblyQualifiedName, string _version)
        {
            var remainder = _assemblyQualifiedName.Substring(_assemblyQualifiedName.IndexOf(_version + ",") + _version.Length + 1);

            const string PUBLIC_KEY_TOKEN = "PublicKeyToken=";
            var indexOf = remainder.IndexOf(PUBLIC_KEY_TOKEN);

            // Parse passes the type name here as _version. Everything from the key to the end is
            // taken, so the token must be the last entry, e.g. "null".
            return remainder.Substring(indexOf + PUBLIC_KEY_TOKEN.Length).Trim();
        }

        #endregion
        /// <summary>
        /// Default constructor
        /// </summary>
        public QualifiedNameInfo()
        {
        }

        /// <summary>
        /// A typename.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// A namespace string.
        /// </summary>
        public string Namespace { get; set; }
        /// <summary>
        /// An assembly string.
        /// </summary>
        public string Assembly { get; set; }
        /// <summary>
        /// A version string.
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// A culture string
        /// </summary>
        public string Culture { get; set; }
        /// <summary>
        /// A public token string
        /// </summary>
        public string PublicKeyToken { get; set; }
        /// <summary>
        /// The whole assemblyQualifiedName string.
        /// </summary>
        public string AssemblyQualifiedName { get; set; }
        /// <summary>
        /// Gets the full name string of the typename.
        /// </summary>
        public string Fullname => Namespace == "" ? Name : $"{Namespace}.{Name}";
    }
}
