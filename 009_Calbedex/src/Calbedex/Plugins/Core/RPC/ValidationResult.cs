/*
 * Validation outcome with lists of error and warning texts, an overall error string, and per-file
 * key-value lists keyed by GUID string for errors, warnings and server errors.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class ValidationResult
    {
        public List<string> errors { get; set; }

        public List<string> warnings { get; set; }

        /// <summary>
        /// This member and the three lists below are optional in serialized input, so they may stay
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string overAllError { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToError { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToWarnings { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDServerError { get; set; }
    }
}
