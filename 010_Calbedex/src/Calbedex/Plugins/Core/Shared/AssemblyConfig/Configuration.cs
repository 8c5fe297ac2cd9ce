/*
 * Maps one configuration element, whose runtime child is read without a namespace and holds the
 * binding data.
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
