using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    internal enum AuthenticationMethodReferenceEnum
    {
        /// <summary>
        /// None is zero, so an unset field of this type reads as None. The other values are
        /// explicit.
        /// </summary>
        None = 0,
        MFA = 1,
        Password = 2,
        EmailOneTimePassword = 3,
        TimebasedOneTimePassword = 4,
        AzureADMFA = 5
    }
}
