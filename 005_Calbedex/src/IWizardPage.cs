/// <summary>
/// Wizard page contract: receives export options, reports title, next and skip state, and
/// initializes and validates.
/// </summary>
internal interface IWizardPage
{
    ExportOptions Options { set; }

    string Title { get; }

    bool NextEnabled { get; }

    bool SkipPage { get; }

    void Initialize();

    void Validate();
}
