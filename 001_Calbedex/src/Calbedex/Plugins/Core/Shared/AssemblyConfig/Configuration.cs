/*
 * Maps a config file's configuration element, whose unqualified runtime child leads down to the
 * binding redirects.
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
