/*
 * Maps an assemblyBinding element of a .NET config file for XmlSerializer. Its repeated
 * dependentAssembly children, in the standard asm.v1 namespace, become one list with no wrapper
 * element.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
    [XmlRoot(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
    [ComVisible(true)]
    public class AssemblyBinding
    {
        [XmlElement(ElementName = "dependentAssembly", Namespace = "urn:schemas-microsoft-com:asm.v1")]
        public List<DependentAssembly> DependentAssembly { get; set; }
    }
}
