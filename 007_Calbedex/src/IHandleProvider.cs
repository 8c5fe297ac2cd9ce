using System;
using System.Collections.Generic;
using System.IO;

internal interface IHandleProvider
{
    IHandle GetSourceHandle();
}
