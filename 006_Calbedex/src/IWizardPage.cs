/// <summary>
/// Wizard page with write-only options, a title, next and skip states, and hooks for entering and
/// leaving.
/// </summary>
internal interface IWizardPage
{
    WizardOptions Options { set; }
    string Title { get; }
    bool NextEnabled { get; }
    bool SkipPage { get; }
    void OnEnter();
    void OnLeave();
}
