using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

internal interface IXmlPayloadReader
{
    byte[] ReadPayload(XElement element, string name);
    Stream OpenStream(XElement element, string name);
}
