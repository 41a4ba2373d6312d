/*
 * Walks an assembly's references transitively, loading each one with ReflectionOnlyLoad. Loaded
 * assemblies are collected by simple name (the text before the first comma), and failures are
 * collected as MissingAssembly records. GetDependentAssemblies creates both collections and starts
 * the recursion. Each newly loaded assembly is stored before its own references are visited, so
 * reference cycles end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Selrodex.Core
{
    public static class ReferencedAssemblyUtil
    {
        /// <summary>
        /// Names a reference that failed to load, together with the simple name of the assembly
        /// that referenced it.
        /// </summary>
        public class MissingAssembly
        {
            public MissingAssembly(string missingAssemblyName, string missingAssemblyNameParent)
            {
                MissingAssemblyName = missingAssemblyName;
                MissingAssemblyNameParent = missingAssemblyNameParent;
            }

            public string MissingAssemblyName { get; set; }

            public string MissingAssemblyNameParent { get; set; }
        }

        public static void GetDependentAssemblies(this Assembly assembly, out Dictionary<string, Assembly> _dependentAssemblyList, out List<MissingAssembly> _missingAssemblyList)
        {
            // store all the dependent assemblies
            _dependentAssemblyList = new Dictionary<string, Assembly>();
            _missingAssemblyList = new List<MissingAssembly>();

            InternalGetDependentAssembliesRecursive(assembly, _dependentAssemblyList, _missingAssemblyList);
        }

        private static void InternalGetDependentAssembliesRecursive(Assembly assembly, Dictionary<string, Assembly> _dependentAssemblyList, List<MissingAssembly> _missingAssemblyList)
        {
            // Within one assembly, references are visited highest version first. Because the
            // dictionary is keyed by simple name, any other version of a name that has already
            // loaded is skipped.
            var assemblyReferences = assembly.GetReferencedAssemblies().OrderByDescending(o => o.Version);
            foreach (var assemblyName in assemblyReferences)
            {
                if (string.IsNullOrEmpty(assembly.FullName))
                {
                }
                else if (!_dependentAssemblyList.ContainsKey(assemblyName.FullName.MyToName()))
                {
                    try
                    {
                        var referencedAssembly = Assembly.ReflectionOnlyLoad(assemblyName.FullName);
                        _dependentAssemblyList[referencedAssembly.FullName.MyToName()] = referencedAssembly;

                        // store this dependent assemblies dependents
                        InternalGetDependentAssembliesRecursive(referencedAssembly, _dependentAssemblyList, _missingAssemblyList);
                    }
                    catch (Exception)
                    {
                        // A failed name is not added to the dictionary, so it is tried again, and
                        // recorded again, each time another assembly references it.
                        _missingAssemblyList.Add(new MissingAssembly(assemblyName.FullName.Split(',')[0], assembly.FullName.MyToName()));
                    }
                }
            }
        }

        static string MyToName(this string fullName)
        {
            return fullName.Split(',')[0];
        }
    }
}
