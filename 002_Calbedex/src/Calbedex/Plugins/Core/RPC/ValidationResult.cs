/*
 * Validation data: one type names a file, a GUID and a folder, and the other returns error and
 * warning lists plus optional per-file entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{

    public class ValidateFileNameData
    {
        public string FileName { get; set; }
        public string GUID { get; set; }
        public long FolderID { get; set; }

    }

    public class ValidationResult
    {

        public List<string> errors { get; set; }
        public List<string> warnings { get; set; }

        /// <summary>
        /// These four members are flagged as not required; when input omits them they stay null, so
        /// readers must check before use.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string overAllError { get; set; }
        /// <summary>
        /// Each entry pairs a GUID string with a message string as a KeyValueStringString.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToError { get; set; }
        [DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToWarnings { get; set; }
        [DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDServerError { get; set; }



    }
}
