/*
 * Maps an assemblyBinding element in the urn:schemas-microsoft-com:asm.v1 namespace of a .NET
 * config file; each dependentAssembly child in that namespace becomes one DependentAssembly entry.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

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
