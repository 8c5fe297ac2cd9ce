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
    /// Realm settings for external sign-in. ValidatorType is a plain int, so no enum limits its
    /// values. The domain lists have no initializer and stay null unless filled.
    /// </summary>
    internal class ResponseRealmConfigRealmConfig
    {
        public int RealmID;

        public string RealmDesription;

        public int ValidatorType;

        public string ValidationCertURL;

        public bool LockedUser;

        public bool UpdateUserFromToken;

        public string ExternalLoginUrl;

        public string ExternalLoginButtonText;

        public string ExternalLoginGreeting;

        public string ExternalLoginHelperText;

        public string ExternalLoginHelperLink;

        public List<string> ValidatedDomains;

        public List<string> LockedDomains;

        public bool ForceExternalLogin;
    }
}
