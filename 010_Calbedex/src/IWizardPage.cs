internal interface IWizardPage
{
    /// <summary>
    /// The setter is called before Initialize so the page can read its options.
    /// </summary>
    DocumentContext Options { set; }
    string Title { get; }
    bool NextEnabled { get; }
    /// <summary>
    /// A page reporting true is passed over by the wizard rather than shown.
    /// </summary>
    bool SkipPage { get; }
    void Initialize();
    void Validate();
}
