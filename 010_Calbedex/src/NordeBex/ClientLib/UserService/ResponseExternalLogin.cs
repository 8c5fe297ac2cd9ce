using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    internal class ResponseExternalLogin
    {
        /// <summary>
        /// Both flags default to false and Result to Success when a response sets none of them.
        /// </summary>
        public bool ExternalLoginAllowed;

        public bool ForceExternalLogin;

        public string LoginButtonText;

        public string redirectUrl;

        public string Message;

        public RemoteResponseExecutionResultEnum Result;
    }
}
