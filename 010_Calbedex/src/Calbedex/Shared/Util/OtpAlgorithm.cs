using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Calbedex.Shared.Util
{
    /// <summary>
    /// MD5 is 10, out of sequence with the others, so do not treat the values as an ordered range.
    /// </summary>
    internal enum OtpAlgorithm
    {
        MD5 = 10,
        SHA1 = 1,
        SHA256 = 2,
        SHA512 = 3
    }
}
