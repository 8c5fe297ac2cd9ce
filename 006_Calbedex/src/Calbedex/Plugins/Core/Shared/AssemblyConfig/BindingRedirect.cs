/*
 * Maps a bindingRedirect element and keeps only its newVersion attribute, as a plain string; the
 * oldVersion range is not read.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
	[XmlRoot(ElementName = "bindingRedirect", Namespace = "urn:schemas-microsoft-com:asm.v1")]
	[ComVisible(true)]
	public class BindingRedirect
	{
		[XmlAttribute(AttributeName = "newVersion")]
		public string NewVersion { get; set; }
	}

}
