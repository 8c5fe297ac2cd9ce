/*
 * Maps the runtime element of a configuration; it may hold several assemblyBinding children,
 * collected in AssemblyBindings when they use the asm.v1 namespace.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
	[XmlRoot(ElementName = "runtime")]
	[ComVisible(true)]
	public class Runtime
	{
		[XmlElement(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
		public List<AssemblyBinding> AssemblyBindings { get; set; }
	}

}
