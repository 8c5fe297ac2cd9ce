using System;
using System.Collections.Generic;
using System.IO;

internal interface IByteSink
{
    /// <summary>
    /// The whole array is the payload, because no offset or count is passed.
    /// </summary>
    void WriteBytes(byte[] data);
}
