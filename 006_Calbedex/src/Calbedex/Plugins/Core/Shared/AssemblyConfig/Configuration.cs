/*
 * Maps a configuration element with no XML namespace; only its runtime child is read, into
 * Runtime.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
	[XmlRoot(ElementName = "configuration")]
	[ComVisible(true)]
	public class Configuration
	{
		[XmlElement(ElementName = "runtime")]
		public Runtime Runtime { get; set; }
	}

}
