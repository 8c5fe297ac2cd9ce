using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    internal class ResponseInvalidatedUserViewInvalidatedUser
    {
        /// <summary>
        /// ID is an int while Guid is a string, and neither is parsed or checked in this class.
        /// </summary>
        public int ID;

        public string Guid;

        public string Email;

        public string FirstName;

        public string LastName;

        public string Company;
    }
}
