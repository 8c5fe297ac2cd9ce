/*
 * Maps raw server error messages onto specific exception types. CheckKnownServerException first
 * turns every run of digits in the message into the literal pattern text, then tests the result
 * for an exact match against templates formatted with that same text as their placeholder. A match
 * throws the matching exception, which carries the untouched message, command and URL; no match
 * returns normally.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
    internal abstract class KnownServerException : ServerExceptionBase
    {
        /// <summary>
        /// Serves both as the regex and as its own replacement text; it holds no '$', so
        /// Regex.Replace inserts it literally, e.g. 'revision 42 of 7' becomes 'revision [0-9]{1,}
        /// of [0-9]{1,}'.
        /// </summary>
        private const string RegexPattern = @"[0-9]{1,}";

        private static readonly List<string> s_changesDuringUploadErrorMsgList =
            new List<string>
            {
                string.Format(Strings.ERROR_CHANGE_DURING_MERGE3, RegexPattern),
                string.Format(Strings.ERROR_WRITE_CHANGE_DURING_MERGE3, RegexPattern),
                string.Format(Strings.EXCEPTION_DETECTED_CONFLICTING_LOCKS, RegexPattern),
                string.Format(Strings.EXCEPTION_FOUND_POTENTIAL_DUPLICATE_CHANGE, RegexPattern)
            };

        private static readonly List<string> s_uploadInProgressErrorMsgList =
            new List<string>
            {
                Strings.EXCEPTION_UPLOAD_IN_PROGRESS
            };

        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            string formattedMsg = Regex.Replace(exceptionMsg, RegexPattern, RegexPattern);

            // Change-during-upload is checked first, so a message matching both lists would only
            // ever raise ChangeDuringUploadException.
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            if(s_changesDuringUploadErrorMsgList.Contains(formattedMsg))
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
