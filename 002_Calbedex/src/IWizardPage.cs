/// <summary>
/// Wizard page with write-only options, a title, next and skip flags, and initialize and commit
/// steps.
/// </summary>
internal interface IWizardPage
{
    bxu Options
    {
        set;
    }

    string Title
    {
        get;
    }

    bool NextEnabled
    {
        get;
    }

    bool SkipPage
    {
        get;
    }

    void Initialize();
    void Commit();
}
