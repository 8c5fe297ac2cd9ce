using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

internal interface IIntervalSink {
    void Report(long completed, long total);
}
