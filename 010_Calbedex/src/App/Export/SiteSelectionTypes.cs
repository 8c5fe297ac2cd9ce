namespace App.Export
{
    /// <summary>
    /// The export settings a site page's view model holds (ExportSettings); the view model only
    /// stores and hands it on.
    /// </summary>
    public sealed class WizardSettings
    {
    }

    /// <summary>
    /// A line of text listed among the sites or capture groups (a notice, not a choice).
    /// </summary>
    public sealed class Notice<T>
    {
        private readonly T text;

        public Notice(T text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text == null ? string.Empty : text.ToString();
        }
    }
}
