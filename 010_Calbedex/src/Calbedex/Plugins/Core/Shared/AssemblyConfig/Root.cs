/*
 * Top of the mapping tree: a root element holding any number of configuration elements, each
 * deserialized as one list entry.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
    [XmlRoot(ElementName="root")]
    [ComVisible(true)]
    public class Root
    {
        [XmlElement(ElementName="configuration")]
        public List<Configuration> Configuration { get; set; }
    }
}
