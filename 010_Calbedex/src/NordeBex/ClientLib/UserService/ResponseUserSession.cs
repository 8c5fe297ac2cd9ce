using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    internal class ResponseUserSession
    {
        public UserSession Value;

        /// <summary>
        /// May be missing from the payload and then stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? RetryAfterSeconds;

        public string Message;

        public RemoteResponseExecutionResultEnum Result;
    }
}
