public sealed partial class Messages
{
    public sealed partial class LocalizedMessage
    {
        /// <summary>
        /// The translated text, under the name most callers use for Localize.
        /// </summary>
        public string GetText()
        {
            return Localize();
        }
    }
}
