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
    /// Reply carrying one ViewRegistration, with Message and Result like the other replies.
    /// </summary>
    internal class ResponseRegistration
    {
        public ViewRegistration Registration;

        public string Message;

        public RemoteResponseExecutionResultEnum Result;
    }
}
