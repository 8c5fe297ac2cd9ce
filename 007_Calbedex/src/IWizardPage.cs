/// <summary>
/// Wizard step with write-only options, a title, next and skip flags, validation and apply.
/// </summary>
internal interface IWizardPage
{
    StepOptions Options { set; }

    string Title { get; }

    bool NextEnabled { get; }

    bool SkipPage { get; }

    void Validate();

    void Apply();
}
