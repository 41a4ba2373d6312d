/*
 * An assembly-level attribute that carries a default namespace string. It is not inherited and may
 * appear once per assembly.
 */
using System;

namespace Selrodex.Core
{
  [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
  public class DefaultNamespaceAttribute : Attribute
  {
    public DefaultNamespaceAttribute(string _defaultNamespace) => DefaultNamespace = _defaultNamespace;

    public string DefaultNamespace { get; }
  }
}
