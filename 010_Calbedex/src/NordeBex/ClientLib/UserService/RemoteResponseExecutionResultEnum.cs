using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    internal enum RemoteResponseExecutionResultEnum
    {
        /// <summary>
        /// Success is zero, so an unset result reads as success. The other codes carry explicit
        /// numbers, so reordering members leaves their values unchanged.
        /// </summary>
        Success = 0,
        UnknownUser = 1,
        WrongPassword = 2,
        Collision = 3,
        NotValidated = 4,
        TokenFail = 5,
        Fail = 6,
        ServerError = 7,
        AliasCollision = 8,
        IllegalOperation = 9,
        IllegalForRealm = 10,
        BlacklistedDomain = 11,
        TooManyFailedAttempts = 12
    }
}
