/*
 * Maps an XML document of .NET assembly binding settings onto classes for XmlSerializer. A root
 * element holds configuration entries, each with a runtime whose assemblyBinding elements list
 * dependentAssembly entries. Each entry names an assembly with its public key token and gives its
 * redirect version. Elements from assemblyBinding down use the asm.v1 namespace, while root,
 * configuration and runtime use none.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
    /// <summary>
    /// XmlRoot applies only when this type is serialized on its own; when nested under
    /// DependentAssembly, the XmlElement attributes there decide the element name and namespace.
    /// </summary>
    [XmlRoot(ElementName = "assemblyIdentity", Namespace = "urn:schemas-microsoft-com:asm.v1")]
    [ComVisible(true)]
    public class AssemblyIdentity
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "publicKeyToken")]
        public string PublicKeyToken { get; set; }
    }

    [XmlRoot(ElementName = "bindingRedirect", Namespace = "urn:schemas-microsoft-com:asm.v1")]
    [ComVisible(true)]
    public class BindingRedirect
    {
        [XmlAttribute(AttributeName = "newVersion")]
        public string NewVersion { get; set; }
    }

    [XmlRoot(ElementName = "configuration")]
    [ComVisible(true)]
    public class Configuration
    {
        [XmlElement(ElementName = "runtime")]
        public Runtime Runtime { get; set; }
    }

    [XmlRoot(ElementName = "dependentAssembly", Namespace = "urn:schemas-microsoft-com:asm.v1")]
    [ComVisible(true)]
    public class DependentAssembly
    {
        [XmlElement(ElementName = "assemblyIdentity", Namespace = "urn:schemas-microsoft-com:asm.v1")]
        public AssemblyIdentity AssemblyIdentity { get; set; }

        [XmlElement(ElementName = "bindingRedirect", Namespace = "urn:schemas-microsoft-com:asm.v1")]
        public BindingRedirect BindingRedirect { get; set; }
    }

    [XmlRoot(ElementName = "runtime")]
    [ComVisible(true)]
    public class Runtime
    {
        /// <summary>
        /// XmlElement on a List makes each item a repeated assemblyBinding element directly under
        /// runtime, with no wrapper element; dependentAssembly and configuration lists work the
        /// same way.
        /// </summary>
        [XmlElement(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
        public List<AssemblyBinding> AssemblyBindings { get; set; }
    }

    [XmlRoot(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
    [ComVisible(true)]
    public class AssemblyBinding
    {
        [XmlElement(ElementName = "dependentAssembly", Namespace = "urn:schemas-microsoft-com:asm.v1")]
        public List<DependentAssembly> DependentAssembly { get; set; }
    }

    [XmlRoot(ElementName = "root")]
    [ComVisible(true)]
    public class Root
    {
        [XmlElement(ElementName = "configuration")]
        public List<Configuration> Configuration { get; set; }
    }

}
