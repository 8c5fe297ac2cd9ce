using System.Collections.Generic;

namespace NordeBex.ClientLib.UserService
{
    /// <summary>
    /// Response type for company names
    /// </summary>
    internal class ResponseCompany
    {
        /// <summary>
        /// Check Result before reading the list; on failure it may be null.
        /// </summary>
        public List<string> CompanyNames;
        public string Message;
        public RemoteResponseExecutionResultEnum Result;
    }
}
