using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

internal interface IRangeCallback
{
    /// <summary>
    /// Start and end are longs, so positions beyond the int range can be reported.
    /// </summary>
    void SetRange(long start, long end);
}
