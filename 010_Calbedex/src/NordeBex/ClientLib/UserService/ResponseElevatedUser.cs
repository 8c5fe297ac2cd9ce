using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    internal class ResponseElevatedUser
    {
        /// <summary>
        /// User stays null until set, and Result defaults to Success, the enum's zero value.
        /// </summary>
        public ViewElevatedUser User;

        public string Message;

        public RemoteResponseExecutionResultEnum Result;
    }
}
