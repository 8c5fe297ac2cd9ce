/// <summary>
/// Wizard page with write-only options, a title, next and skip flags, and Enter and Leave hooks.
/// </summary>
internal interface IWizardPage
{
    WizardOptions Options { set; }
    string Title { get; }
    bool NextEnabled { get; }
    bool SkipPage { get; }
    void Enter();
    void Leave();
}
