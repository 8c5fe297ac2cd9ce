using Calbedex.Plugins.Core.Client.Build.Exceptions;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
    /// <summary>
    /// Represents a known exception raised by the server.
    /// </summary>
    /// <seealso cref="ServerExceptionBase" />
    internal abstract class KnownServerException : ServerExceptionBase
    {
        /// <summary>
        /// Matches every run of one or more digits, so all numbers are stripped, not only job
        /// numbers; for example, "Job 42 failed" becomes "Job  failed".
        /// </summary>
        private const string RegexPattern = "[0-9]{1,}";

        private static readonly List<string> s_changesDuringUploadErrorMsgList;

        private static readonly List<string> s_uploadInProgressErrorMsgList;

        static KnownServerException()
        {
            // Lookups compare against the digit-stripped message using List.Contains, so an entry
            // matches only the whole message, case-sensitively.
            var changesDuringUploadErrorMsgList = new List<string>
            {
                "Export failed since item should have been set read only",
                "Export failed since item should have been set read only it was not",
                "[BXE-/]  Chain cannot be changed during operation.",
                "Export failed since documents should have been set read only"
            };

            var uploadInProgressErrorMsgList = new List<string>
            {
                "Make sure you have uploaded all new documents and that there are no drawings currently being uploaded"
            };

            s_changesDuringUploadErrorMsgList = changesDuringUploadErrorMsgList;
            s_uploadInProgressErrorMsgList = uploadInProgressErrorMsgList;
        }

        /// <summary>
        /// Checks the known server exceptions.
        /// Throws one of the known exceptions if found.
        /// </summary>
        /// <param name="exceptionMsg">The exception MSG.</param>
        /// <param name="command">The command.</param>
        /// <param name="url">The URL.</param>
        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            // Exceptions msg jobNumbers are dynamic on all the messages.
            // The jobNumber is a number here we find and replace the numbers
            // with blanks to get all the error messages unified.
            string formattedMsg = Regex.Replace(exceptionMsg, RegexPattern, string.Empty);

            // The change-during-upload check runs first, so a message listed in both lists raises
            // only ChangeDuringUploadException.
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);

            // If neither list matches, the method returns normally, and the caller must go on
            // handling the error itself.
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            if (s_changesDuringUploadErrorMsgList.Contains(formattedMsg))
            {
                throw new ChangeDuringUploadException(exceptionMsg, command, url);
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
