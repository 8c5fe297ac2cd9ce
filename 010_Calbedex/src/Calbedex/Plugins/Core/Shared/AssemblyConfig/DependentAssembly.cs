/*
 * Pairs one assembly's identity with its redirect inside an assemblyBinding list. Both children
 * must carry the asm.v1 namespace to bind; otherwise the properties stay null after
 * deserialization.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
    [XmlRoot(ElementName="dependentAssembly", Namespace="urn:schemas-microsoft-com:asm.v1")]
    [ComVisible(true)]
    public class DependentAssembly
    {
        [XmlElement(ElementName="assemblyIdentity", Namespace="urn:schemas-microsoft-com:asm.v1")]
        public AssemblyIdentity AssemblyIdentity { get; set; }
        [XmlElement(ElementName="bindingRedirect", Namespace="urn:schemas-microsoft-com:asm.v1")]
        public BindingRedirect BindingRedirect { get; set; }
    }
}
