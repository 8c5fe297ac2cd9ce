/*
 * Holds client version numbers as an optional list of integers, which may be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public class VersionParser
    {
        [DataMember(IsRequired = false)]
        public List<int> ClientVersionNumbers;
    }
}
