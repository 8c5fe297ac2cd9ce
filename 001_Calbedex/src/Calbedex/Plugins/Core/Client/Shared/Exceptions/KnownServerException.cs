/*
 * Maps server error text to typed exceptions. The message has every digit removed. If the result
 * exactly matches one of the known strings, the matching exception is thrown with the unchanged
 * message, command and url. If nothing matches, the call returns normally.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
    internal abstract class KnownServerException : ServerExceptionBase
    {
        /// <summary>
        /// Matches each run of one or more digits, so Regex.Replace strips all digits from anywhere
        /// in the message.
        /// </summary>
        private const string RegexPattern = @"[0-9]{1,}";
        private static readonly List<string> s_changesDuringUploadErrorMsgList;

        private static readonly List<string> s_uploadInProgressErrorMsgList;

        /// <summary>
        /// The two lists share no entry, so a single message can trigger at most one of the two
        /// throws.
        /// </summary>
        static KnownServerException()
        {
            s_changesDuringUploadErrorMsgList = new List<string>
            {
                @"ChangesDuringUpload",
                @"ChangesDuringUploadException",
                @"BarChangesDuringUploadException",
                @"ERR_CHANGE_DURING_UPLOAD"
            };

            s_uploadInProgressErrorMsgList = new List<string>
            {
                @"UploadInProgressException"
            };
        }

        /// <summary>
        /// Checks if an exception contains any of the exception strings that the system knows how to handle,
        /// and throws an exception to indicate this.
        /// </summary>
        /// <exception cref="ChangeDuringUploadException"></exception>
        /// <exception cref="UploadInProgressException"></exception>
        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            // For example, "UploadInProgressException42" becomes "UploadInProgressException" and
            // matches. "ERR_CHANGE_DURING_UPLOAD 42" keeps its trailing space and does not match.
            // A null message makes Regex.Replace throw ArgumentNullException.
            var formattedMsg = Regex.Replace(exceptionMsg, RegexPattern, "");
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg,
            XElement command, string url)
        {
            // List.Contains compares whole strings, case-sensitively. A known name inside a longer
            // sentence is not found.
            if (s_changesDuringUploadErrorMsgList.Contains(formattedMsg))
            {
                throw new ChangeDuringUploadException(exceptionMsg, command, url);
            }
        }

        private static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg,
            XElement command, string url)
        {
            if (s_uploadInProgressErrorMsgList.Contains(formattedMsg))
            {
                throw new UploadInProgressException(exceptionMsg, command, url);
            }
        }
    }
}
