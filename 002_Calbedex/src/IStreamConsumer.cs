using System;
using System.IO;
using System.Runtime.InteropServices;

internal interface IStreamConsumer
{
    void SetStream(Stream stream);
}
