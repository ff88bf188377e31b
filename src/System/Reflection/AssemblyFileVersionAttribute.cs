/*
 * Assembly-level attribute, allowed once per assembly, that stores a file version string; a null
 * version throws ArgumentNullException, and Version cannot be set from outside.
 */
using System;

namespace System.Reflection
{
    [AttributeUsage(AttributeTargets.Assembly,AllowMultiple=false)]
    class AssemblyFileVersionAttribute : Attribute
    {
        public AssemblyFileVersionAttribute(string version)
        {
            if (version == null)
            {
                throw new ArgumentNullException("version");
            }

            this.Version = version;
        }

        public string Version { get; private set; }
    }
}
