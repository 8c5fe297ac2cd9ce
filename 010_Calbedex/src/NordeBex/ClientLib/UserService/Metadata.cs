using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NordeBex.ClientLib.UserService
{
    internal class Metadata
    {
        public ViewUser SuperAdminUser;

        /// <summary>
        /// This member may be missing from the payload. The list is then left null, not empty.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<PermissionEnum> GrantedPermissions;
    }
}
