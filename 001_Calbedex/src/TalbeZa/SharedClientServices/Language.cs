namespace TalbeZa.SharedClientServices
{
    /// <summary>
    /// Pairs a lookup key used inside the code with the text shown to the user for it.
    /// </summary>
    public class Language
    {
        /// <summary>
        /// The string that identifies this language within the code.
        /// </summary>
        public string LanguageKey;

        /// <summary>
        /// The string that will be shown to the user.
        /// </summary>
        public string LanguageValue;
    }
}
