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
    /// Values skip 3, so TimebasedOneTimePassword is 4.
    /// </summary>
    internal enum UserAuthenticationInputTypeEnum
    {
        /// <summary>
        /// No member is 0, so a default-initialized value of this type matches none of these names.
        /// </summary>
        HashedPassword = 1,
        EmailOnetimePassword = 2,
        TimebasedOneTimePassword = 4
    }
}
