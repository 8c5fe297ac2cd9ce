/*
 * Turns a server error message into a specific exception. Bracketed details are stripped, the
 * remaining text is compared whole against lists of known messages, and a match throws that
 * group's exception with the raw message, command and url. An unmatched message returns without
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.RPC
{
    abstract class KnownServerException : ServerException
    {
        // Regex to replace addition bracket contents with nothing
        static readonly string regex = @"\s*(\([^)]*\))";

        static readonly List<string> s_ChangesDuringUploadErrorMsgList = new List<string>
        {
            "Document changed during mark-deleted upload is blocked",
            "Document changed during upload is blocked",
            "Document changed during mark-new upload is blocked",
            "Document has incomplete upload is blocked"
        };

        static readonly List<string> s_UploadInProgressErrorMsgList = new List<string>
        {
            "Document.MarkNewUploadLocked: Document mark-new upload, in progress for"
        };

        /// <summary>
        /// A normal return means the message matched no known text, so the caller keeps handling
        /// the error itself.
        /// </summary>
        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            // First, get formatted exception message by replacing optional info in Error with empty string
            string formattedMsg = Regex.Replace(exceptionMsg, regex, "");

            // Check each group of known messages to work out which type we should throw
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            // This is reached only if the first check did not throw, so the change-during-upload
            // check runs first and takes precedence.
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            // Contains needs an exact whole-string match, so "Document changed during upload is
            // blocked (id 7)" matches only after the regex strips " (id 7)".
            if (s_ChangesDuringUploadErrorMsgList.Contains(formattedMsg))
            {
                throw new ChangeDuringUploadException(exceptionMsg, command, url);
            }
        }

        static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            if (s_UploadInProgressErrorMsgList.Contains(formattedMsg))
            {
                throw new UploadInProgressException(exceptionMsg, command, url);
            }
        }
    }
}
