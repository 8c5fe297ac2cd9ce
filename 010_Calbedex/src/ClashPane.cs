using System;

/// <summary>
/// Written for this project from its callers (ClashDetectionPlugin, AppFlags): the comments page
/// shown inside the "Calbedex Comments" dock pane, a web session panel loaded for a folder.
/// </summary>
internal sealed class ClashPane : App.Export.WebPanel
{
    public ClashPane()
        : base(Guid.NewGuid().ToString())
    {
    }

    public void Load(EntityId folderId, string paneUrl, string suffix)
    {
        NavigateToPage(folderId, paneUrl, suffix);
    }
}

/// <summary>
/// Written for this project from its callers (ClashDetectionPlugin): the web session that shows
/// the comments linked to a folder.
/// </summary>
internal sealed class CommentLinkSession : App.Export.SettingsBase2
{
}
