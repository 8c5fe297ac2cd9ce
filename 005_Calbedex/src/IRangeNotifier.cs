using System;
using System.Collections.Generic;
using System.IO;

internal interface IRangeNotifier
{
    /// <summary>
    /// start and end are long so that ranges past 2 GB fit.
    /// </summary>
    void SetRange(long start, long end);
}
