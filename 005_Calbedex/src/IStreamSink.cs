using System;
using System.Collections.Generic;
using System.IO;

internal interface IStreamSink
{
    void Write(Stream stream);
}
