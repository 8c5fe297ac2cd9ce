using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

internal interface INamedNode
{
    string GetName();
    INamedNode Merge(INamedNode other);
    bool HasChildren();
}
