/*
 * Maps raw server error messages to typed upload exceptions. CheckKnownServerException rewrites
 * the message with a regex replacement and compares the result for exact equality against two
 * lists built once in the static constructor. On a match it throws ChangeDuringUploadException or
 * UploadInProgressException, carrying the unaltered message, command and url. When nothing matches
 * it returns normally, leaving the caller to handle the error.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Exceptions
{
    internal abstract class KnownServerException : ImportErrors.ImportException
    {
        private static readonly string regex;
        private static readonly List<string> s_ChangesDuringUploadErrorMsgList;
        private static readonly List<string> s_UploadInProgressErrorMsgList;

        static KnownServerException()
        {
            regex = StringResolver.ResolveString(194130124);
            List<string> list = new List<string>();
            list.Add(StringResolver.ResolveString(194130412));
            list.Add(StringResolver.ResolveString(194130309));
            list.Add(StringResolver.ResolveString(194130240));
            list.Add(StringResolver.ResolveString(194130201));
            s_ChangesDuringUploadErrorMsgList = list;
            List<string> list2 = new List<string>();
            list2.Add(StringResolver.ResolveString(194130235));
            s_UploadInProgressErrorMsgList = list2;
        }

        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            // Normalizing first lets messages that differ only in the parts the regex replaces
            // match a single stored entry.
            string text = Regex.Replace(exceptionMsg, regex, StringResolver.ResolveString(194124286));
            // The change-during-upload list is checked first, so a message found in both lists
            // raises that exception.
            CheckKnownChangeDuringUploadExceptions(text, exceptionMsg, command, url);
            CheckKnownUploadInProgressExceptions(text, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            // List.Contains uses ordinal, case-sensitive string equality, so the whole normalized
            // message must match, not just a substring.
            if (s_ChangesDuringUploadErrorMsgList.Contains(formattedMsg))
            {
                throw new ChangeDuringUploadException(exceptionMsg, command, url);
            }
        }

        private static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            if (s_UploadInProgressErrorMsgList.Contains(formattedMsg))
            {
                throw new UploadInProgressException(exceptionMsg, command, url);
            }
        }
    }
}
