using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    internal enum LoginOptionsLoginModeEnum
    {
        /// <summary>
        /// Numbering starts at 1, so an unset field of this type matches no login mode.
        /// </summary>
        Password = 1,
        External = 2,
        TimebasedOnetimePassword = 3,
        EmailOnetimePassword = 4
    }
}
