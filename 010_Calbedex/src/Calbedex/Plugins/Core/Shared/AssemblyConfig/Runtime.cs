/*
 * Maps the runtime element. Its assemblyBinding children are matched only in the asm.v1 namespace
 * and are collected in document order.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
    [XmlRoot(ElementName="runtime")]
    [ComVisible(true)]
    public class Runtime
    {
        [XmlElement(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
        public List<AssemblyBinding> AssemblyBindings { get; set; }
    }
}
