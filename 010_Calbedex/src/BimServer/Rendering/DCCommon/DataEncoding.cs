using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BimServer.Rendering.DCCommon
{
    internal enum DataEncoding
    {
        None = 0,
        Int8 = 1,
        Int16 = 2,
        Int32 = 3,
        Int8x4 = 4,
        Int8x8 = 5,
        Int16x2 = 6,
        Int16x3 = 7,
        Int16x4 = 8,
        Int32x2 = 9,
        Float32x2 = 10,
        Float32x3 = 11,
        /// <summary>
        /// Float32 is 12, after the vector forms and not beside Int32. Each member is defined by
        /// its number, not its position.
        /// </summary>
        Float32 = 12
    }
}
