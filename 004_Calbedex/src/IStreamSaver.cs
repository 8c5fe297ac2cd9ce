using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

internal interface IStreamSaver {
    void Save(Stream stream);
}
