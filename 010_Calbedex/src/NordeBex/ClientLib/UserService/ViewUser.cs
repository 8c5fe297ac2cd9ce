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
    /// The same user fields ViewElevatedUser carries, without its access flags.
    /// </summary>
    internal class ViewUser
    {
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
        /// EnableEotp and UserType are optional. When absent they stay false and EndUser.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableEotp;

        [DataMember(IsRequired = false)]
        public UserTypeEnum UserType;
    }
}
