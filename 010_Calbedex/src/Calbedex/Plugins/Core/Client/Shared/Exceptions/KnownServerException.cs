using System.Collections.Generic;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
    /// <summary>
    /// The goal behind this class, is to be the base class for all server exceptions caught client side.
    /// Before delegate the error message to the general Errormodel, the message should be check for known server exceptions,
    /// So we can do specific operation in case the error is know.
    /// </summary>
    internal abstract class KnownServerException : ImportErrors.ImportException
    {
        /// <summary>
        /// One or more decimal digits. Inserted into the ID pattern in CheckKnownServerException.
        /// </summary>
        private const string RegexPattern = "[0-9]{1,}";

        private static readonly List<string> s_changesDuringUploadErrorMsgList;
        private static readonly List<string> s_uploadInProgressErrorMsgList;

        /// <summary>
        /// The resource strings are read once, on first use of this type, and reused for every
        /// later check.
        /// </summary>
        static KnownServerException()
        {
            s_changesDuringUploadErrorMsgList = new List<string>
            {
                Resources.Strings.Exceptions_TransactionChangesDuringUploadLockError,
                Resources.Strings.Exceptions_TransactionLockedDifferentClientError,
                Resources.Strings.Exceptions_TransactionLockedFromDifferenteSessionUnknownError,
                Resources.Strings.Exceptions_TransactionLockedFromSameClientUnknownError
                
            };

            s_uploadInProgressErrorMsgList = new List<string>
            {
                Resources.Strings.Exceptions_MultipleUploadError
            };
        }

        /// <summary>
        /// This function is used to substitute the <![CDATA[
        /// <ID> _conflictingID_ of type _conflictingType_]]> with a regex
        /// </summary>
        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            // Removes the ID fragment matched by the pattern so the rest can be compared with the
            // resource strings. Contains is an exact, case-sensitive match, so any other
            // difference means no known error.
            var formattedMsg = System.Text.RegularExpressions.Regex.Replace(exceptionMsg, $@"ID [{RegexPattern}] of type :*", "");

            // The first matching check throws, so a message in both lists raises
            // ChangeDuringUploadException. If neither matches, the method returns normally and the
            // caller goes on with generic handling.
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg,
            XElement command, string url)
        {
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
