/// <summary>
/// The comments page shown inside the "Calbedex Comments" dock pane, a web session loaded for a
/// folder.
/// </summary>
internal sealed class ClashPane : App.Export.SettingsBase2
{
    /// <summary>The page's panel, which the pane shows.</summary>
    public object View => Page;

    public void Load(EntityId folderId, string paneUrl, string suffix)
    {
        ((App.Export.WebPanel)Page).NavigateToPage(folderId, paneUrl, suffix);
    }
}

/// <summary>
/// The web session that shows the comments linked to a folder.
/// </summary>
internal sealed class CommentLinkSession : App.Export.SettingsBase2
{
}
