using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    internal class UserSessionClaims
    {
        public List<AuthenticationMethodReferenceEnum> AuthenticationMethods;

        public ViewUser User;

        public Metadata Meta;

        /// <summary>
        /// ValidFrom and ValidTo are nullable, so either end of the validity window can be missing.
        /// </summary>
        public DateTime? ValidFrom;

        public DateTime? ValidTo;
    }
}
