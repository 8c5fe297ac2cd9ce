/*
 * Carries validation results as string lists of errors and warnings, one overall error string, and
 * three lists of key/value string pairs exposed under file-GUID names for errors, warnings and
 * server errors. Each property reads or writes its own backing field, with no copying or checks.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>Wrapper around a number of errors</summary>
    public class ValidationResult
    {
        /// <summary>
        /// No field has an initializer, so every list and string stays null until a caller assigns
        /// it. Set a list before adding to it.
        /// </summary>
        private List<string> _error;

        private List<string> _waring;

        private string _overAllError;

        private List<KeyValueStringString> _chunkGuidToError;

        private List<KeyValueStringString> _chunkGuidToWarnings;

        private List<KeyValueStringString> _chuckGuidServerError;

        public List<string> errors
        {
            get { return this._error; }
            set { this._error = value; }
        }

        public List<string> warnings
        {
            get { return this._waring; }
            set { this._waring = value; }
        }

        /// <summary>
        /// This and the three pair lists below are marked optional, while errors and warnings carry
        /// no DataMember attribute.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string overAllError
        {
            get { return this._overAllError; }
            set { this._overAllError = value; }
        }

        [DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToError
        {
            get { return this._chunkGuidToError; }
            set { this._chunkGuidToError = value; }
        }

        [DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToWarnings
        {
            get { return this._chunkGuidToWarnings; }
            set { this._chunkGuidToWarnings = value; }
        }

        [DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDServerError
        {
            get { return this._chuckGuidServerError; }
            set { this._chuckGuidServerError = value; }
        }
    }
}
