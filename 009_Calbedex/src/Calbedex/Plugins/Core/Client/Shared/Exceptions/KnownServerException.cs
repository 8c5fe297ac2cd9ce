/*
 * Turns raw server error text into typed exceptions. CheckKnownServerException replaces each run
 * of digits with one space, then looks for an exact, case-sensitive match of that text in two
 * static lists. A match throws ChangeDuringUploadException or UploadInProgressException, carrying
 * the untouched message, command and url. With no match it returns normally, so the caller keeps
 * handling the error.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
    internal abstract class KnownServerException : ServerExceptionBase
    {
        /// <summary>
        /// Matches each run of one or more digits, so "abc123def" becomes "abc def".
        /// </summary>
        private const string RegexPattern = @"[0-9]{1,}";
        private static readonly List<string> s_changesDuringUploadErrorMsgList;
        private static readonly List<string> s_uploadInProgressErrorMsgList;

        static KnownServerException()
        {
            s_changesDuringUploadErrorMsgList = new List<string>
            {
                "You cannot change IFC AspectSettings during an upload",
                "You cannot change IFC model settings during an upload",
                "You cannot change federation settings during an upload",
                "You cannot change card discipline during an upload"
            };

            s_uploadInProgressErrorMsgList = new List<string>
            {
                "The task has already been completed."
            };
        }

        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            var regex = new Regex(RegexPattern);
            // A null exceptionMsg makes Regex.Replace throw ArgumentNullException before either
            // list is checked.
            var formattedMsg = regex.Replace(exceptionMsg, " ");

            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            // Runs only when the first check did not throw, and the two lists share no entry.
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
