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
    /// ViewUser's fields plus access flags. Members marked IsRequired = false may be absent from a
    /// payload and then keep their defaults.
    /// </summary>
    internal class ViewElevatedUser
    {
        public bool AdminAccess;

        public bool ActorLogin;

        public bool SSOAccess;

        public bool GDPRAccess;

        /// <summary>
        /// APIEnableManager and APIEnableRole are optional, so a missing value reads as false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool APIEnableManager;

        [DataMember(IsRequired = false)]
        public bool APIEnableRole;

        public int ID;

        public int RealmID;

        public string Guid;

        public string EMail;

        public string Login;

        public DateTime Created;

        public DateTime Changed;

        public string FirstName;

        public string LastName;

        public string Phone;

        public string Company;

        public string Language;

        public bool Newsletter;

        public string SSORights;

        public bool IsValidated;

        public bool IsActive;

        public bool IsDeleted;

        /// <summary>
        /// Missing from older payloads and then left at false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableEotp;

        /// <summary>
        /// Missing from the payload leaves this at EndUser (0).
        /// </summary>
        [DataMember(IsRequired = false)]
        public UserTypeEnum UserType;
    }
}
