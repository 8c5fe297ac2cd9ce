/// <summary>
/// Wizard page with write-only options, a title, next and skip flags, and show and hide calls.
/// </summary>
internal interface IWizardPage
{
    DocumentContext Options { set; }
    string Title { get; }
    bool NextEnabled { get; }
    bool SkipPage { get; }
    void Show();
    void Hide();
}
