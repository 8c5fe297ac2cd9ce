/*
 * Groups error and warning string lists with an overall error text and three lists of string
 * key-value entries; it performs no validation itself.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class ValidationResult
    {
        public List<string> errors { get; set; }
        public List<string> warnings { get; set; }

        /// <summary>
        /// This and the three lists below are flagged optional for serialization.
        /// </summary>
        [DataMember(IsRequired = false)] public string overAllError { get; set; }

        [DataMember(IsRequired = false)] public List<KeyValueStringString> fileGUIDToError { get; set; }

        [DataMember(IsRequired = false)] public List<KeyValueStringString> fileGUIDToWarnings { get; set; }

        [DataMember(IsRequired = false)] public List<KeyValueStringString> fileGUIDServerError { get; set; }
    }
}
