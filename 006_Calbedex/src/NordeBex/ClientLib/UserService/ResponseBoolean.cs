namespace NordeBex.ClientLib.UserService
{
    /// <summary>
    /// Response type for boolean values
    /// </summary>
    internal class ResponseBoolean
    {
        /// <summary>
        /// Value only matters when Result shows success; Message carries the text for the outcome.
        /// </summary>
        public bool Value;
        public string Message;
        public RemoteResponseExecutionResultEnum Result;
    }
}
