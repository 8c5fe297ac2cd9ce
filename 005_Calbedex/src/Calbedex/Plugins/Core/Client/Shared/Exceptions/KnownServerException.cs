using Calbedex.Plugins.Core.Client.Build.Models;
using Calbedex.Plugins.Core.Client.Build.Models.Connector.Abstracts;
using Calbedex.Plugins.Core.Client.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
    /// <summary>
    /// Abstract class for Exceptions thrown from server.
    /// </summary>
    /// <seealso cref="ConnectionErrors.CancelledException" />
    internal abstract class KnownServerException : ConnectionErrors.CancelledException
    {
        /// <summary>
        /// Any run of one or more ASCII digits matches, so "CODE_12_34" becomes "CODE_#_#" and a
        /// value like "123" collapses to a single "#".
        /// </summary>
        private const string RegexPattern = @"[0-9]{1,}";
        private static readonly List<string> s_changesDuringUploadErrorMsgList;
        private static readonly List<string> s_uploadInProgressErrorMsgList;        

        static KnownServerException()
        {
            // Entries are compared with exact, case-sensitive equality against the digit-masked
            // message, so an entry must be written as it reads after masking, with "#" in place of
            // every number.
            s_changesDuringUploadErrorMsgList = new List<string>() { "CHANGE_TO_PDF_DURING_ADD_GEOMETRY", "CHANGE_TO_GEOMETRY_DURING_ADD_GEOMETRY", "CHANGE_TO_CLASH_DURING_ADD_CONTENT", "CHANGE_TO_GEOMETRY_DURING_ADD_GEOMETRY_CHECK_CONTENT" };
            s_uploadInProgressErrorMsgList = new List<string>() { "ADD_GEOMETRY_OF_TYPE_ALREADY_EXISTS" };

        }
        /// <summary>
        /// Checks the error message against the known server errors and throws the matching exception.
        /// All the integer data of the error message are replaced by "#" before comparing, to remove platform-specific numerical attachment to error messages.
        /// </summary>
        /// <param name="exceptionMsg">The exception message.</param>
        /// <param name="command">The command.</param>
        /// <param name="url">The URL.</param>
        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            // The original message is still passed to the thrown exception so the numbers the
            // server attached are kept for display and logging.
            string formattedMsg = Regex.Replace(exceptionMsg, RegexPattern, "#");
            // The change-during-upload check runs first; each list holds distinct codes, so at
            // most one of the two checks throws.
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            // When neither list matches, the method returns normally and the caller has to handle
            // the error as an unknown one.
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            // Contains needs the whole formatted message to equal an entry, so extra text such as
            // a prefix or trailing detail around the code prevents a match.
            if (s_changesDuringUploadErrorMsgList.Contains(formattedMsg))
            {
                throw new ChangeDuringUploadException(exceptionMsg, command, url); ;
            }
        }

        private static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            if (s_uploadInProgressErrorMsgList.Contains(formattedMsg))
            {
                throw new UploadInProgressException(exceptionMsg, command, url);
            }
        }
    }
}
