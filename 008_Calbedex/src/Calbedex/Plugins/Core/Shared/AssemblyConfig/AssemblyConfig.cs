// ReSharper disable All
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig;

/// <summary>
/// These classes map the assemblyBinding section of a .NET configuration file for XmlSerializer.
/// The elements at and below assemblyBinding live in the asm.v1 namespace, so each of those
/// mappings names it explicitly, or the serializer would not match the elements.
/// </summary>
[XmlRoot(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
[ComVisible(true)]
public class AssemblyBinding {
    /// <summary>
    /// Each dependentAssembly child becomes one list item, pairing an assembly identity with its
    /// redirect target version.
    /// </summary>
    [XmlElement(ElementName = "dependentAssembly", Namespace = "urn:schemas-microsoft-com:asm.v1")]
    public List<DependentAssembly> DependentAssembly { get; set; }
}

[XmlRoot(ElementName = "assemblyIdentity", Namespace = "urn:schemas-microsoft-com:asm.v1")]
[ComVisible(true)]
public class AssemblyIdentity {
    [XmlAttribute(AttributeName = "name")] public string Name { get; set; }

    [XmlAttribute(AttributeName = "publicKeyToken")]
    public string PublicKeyToken { get; set; }
}

[XmlRoot(ElementName = "bindingRedirect", Namespace = "urn:schemas-microsoft-com:asm.v1")]
[ComVisible(true)]
public class BindingRedirect {
    [XmlAttribute(AttributeName = "newVersion")]
    public string NewVersion { get; set; }
}

/// <summary>
/// configuration and runtime carry no namespace, matching their unqualified elements in the file.
/// </summary>
[XmlRoot(ElementName = "configuration")]
[ComVisible(true)]
public class Configuration {
    [XmlElement(ElementName = "runtime")] public Runtime Runtime { get; set; }
}

[XmlRoot(ElementName = "dependentAssembly", Namespace = "urn:schemas-microsoft-com:asm.v1")]
[ComVisible(true)]
public class DependentAssembly {
    [XmlElement(ElementName = "assemblyIdentity", Namespace = "urn:schemas-microsoft-com:asm.v1")]
    public AssemblyIdentity AssemblyIdentity { get; set; }

    [XmlElement(ElementName = "bindingRedirect", Namespace = "urn:schemas-microsoft-com:asm.v1")]
    public BindingRedirect BindingRedirect { get; set; }
}

/// <summary>
/// Root holds a list of configuration elements under a root element, so each repeated configuration
/// child becomes one item.
/// </summary>
[XmlRoot(ElementName = "root")]
[ComVisible(true)]
public class Root {
    [XmlElement(ElementName = "configuration")]
    public List<Configuration> Configuration { get; set; }
}

[XmlRoot(ElementName = "runtime")]
[ComVisible(true)]
public class Runtime {
    [XmlElement(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
    public List<AssemblyBinding> AssemblyBindings { get; set; }
}
