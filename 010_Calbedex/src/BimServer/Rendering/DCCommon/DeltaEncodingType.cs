using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BimServer.Rendering.DCCommon
{
    /// <summary>
    /// The values rise with the delta width: 1 for 8, 2 for 16, 3 for 32.
    /// </summary>
    internal enum DeltaEncodingType
    {
        None = 0,
        Delta8 = 1,
        Delta16 = 2,
        Delta32 = 3
    }
}
