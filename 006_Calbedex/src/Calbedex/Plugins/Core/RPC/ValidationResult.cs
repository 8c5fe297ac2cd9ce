/*
 * Collects the outcome of an upload validation: flat error and warning lists, one overall error
 * text, and three lists of string key-value pairs for per-file errors, warnings and server errors.
 * Every member starts null, so a consumer must null-check each one before reading it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class ValidationResult
    {
        List<string> errorList;
        List<string> warningList;
        string overAllErrorText;
        List<KeyValueStringString> fileGUIDToErrorList;
        List<KeyValueStringString> fileGUIDToWarningsList;
        List<KeyValueStringString> fileGUIDServerErrorList;


        /// <summary>
        /// List of errors
        /// </summary>
        public List<string> errors
        {
            // The list is stored by reference, so later changes the caller makes to it also show
            // through this property.
            set { this.errorList = value; }
            get { return errorList; }
        }

        /// <summary>
        /// List of warnings
        /// </summary>
        public List<string> warnings
        {
            set { this.warningList = value; }
            get { return warningList; }
        }

        /// <summary>
        /// Over all validation error which can used to show overall upload validation errors.
        /// </summary>
        [DataMember(IsRequired=false)]
        public string overAllError
        {
            set { overAllErrorText = value; }
            get { return overAllErrorText; }
        }

        /// <summary>
        /// This and the next two lists hold KeyValueStringString pairs; a List does not prevent
        /// repeated keys, so one file can carry several entries.
        /// </summary>
        [DataMember(IsRequired=false)]
        public List<KeyValueStringString> fileGUIDToError
        {
            get => fileGUIDToErrorList;
            set => fileGUIDToErrorList = value;
        }

        [DataMember(IsRequired=false)]
        public List<KeyValueStringString> fileGUIDToWarnings
        {
            get => fileGUIDToWarningsList;
            set => fileGUIDToWarningsList = value;
        }

        [DataMember(IsRequired=false)]
        public List<KeyValueStringString> fileGUIDServerError
        {
            get => fileGUIDServerErrorList;
            set => fileGUIDServerErrorList = value;
        }
    }
}
