using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    /// <summary>
    /// Declared out of numeric order. Login is 1, Bearer 2 and LegacyAuth 3.
    /// </summary>
    internal enum UserIdentityTypeEnum
    {
        Login = 1,
        LegacyAuth = 3,
        Bearer = 2
    }
}
