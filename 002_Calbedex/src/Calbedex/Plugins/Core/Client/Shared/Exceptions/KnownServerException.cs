/*
 * Turns known server error messages into typed client exceptions. CheckKnownServerException
 * removes every run of digits from the message, then checks the result against two fixed lists
 * that the static constructor fills once. A match throws ChangeDuringUploadException or
 * UploadInProgressException, carrying the original message, command and URL. With no match, the
 * method returns normally and the caller keeps handling the error.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
    internal abstract class KnownServerException : ServerExceptionBase
    {
        private const string RegexPattern = "[0-9]{1,}";

        private static readonly List<string> s_changesDuringUploadErrorMsgList;

        private static readonly List<string> s_uploadInProgressErrorMsgList;

        static KnownServerException()
        {
            List<string> list;
            List<string> list2;
            list = new List<string>();
            list.Add("WHR5904829603");
            list.Add("PHM1748621116");
            list.Add("PHM1748621116");
            list.Add("NTF9172050706");
            s_changesDuringUploadErrorMsgList = list;
            list2 = new List<string>();
            list2.Add("WPJ5049962154");
            s_uploadInProgressErrorMsgList = list2;
        }

        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            string formattedMsg;
            // Digits are removed so that messages differing only in numbers compare equal: "Error
            // 42 at 7" becomes "Error  at ", with the surrounding spaces kept. A null message
            // makes Regex.Replace throw ArgumentNullException.
            formattedMsg = Regex.Replace(exceptionMsg, "[0-9]{1,}", "");
            // The change-during-upload check runs first, so a message in both lists throws
            // ChangeDuringUploadException.
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            List<string> changesDuringUploadErrorMsgList;
            changesDuringUploadErrorMsgList = s_changesDuringUploadErrorMsgList;
            // List.Contains compares the whole string exactly and is case-sensitive, so a
            // substring or a different case does not match.
            if (changesDuringUploadErrorMsgList.Contains(formattedMsg))
            {
                throw new ChangeDuringUploadException(exceptionMsg, command, url);
            }
        }

        private static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            List<string> uploadInProgressErrorMsgList;
            uploadInProgressErrorMsgList = s_uploadInProgressErrorMsgList;
            if (uploadInProgressErrorMsgList.Contains(formattedMsg))
            {
                throw new UploadInProgressException(exceptionMsg, command, url);
            }
        }
    }
}
