/*
 * Top-level wrapper that holds several configuration documents as repeated configuration elements
 * under one root element.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
    [XmlRoot(ElementName="root")]
    [ComVisible(true)]
    public class Root {
        [XmlElement(ElementName="configuration")]
        public List<Configuration> Configuration { get; set; }
    }
}
