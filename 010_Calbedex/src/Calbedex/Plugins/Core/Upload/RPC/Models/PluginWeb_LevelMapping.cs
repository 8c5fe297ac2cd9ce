using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Extension of <see cref="PluginWeb_LevelDataShared"/> with more clarification when passing data to the client for user input for
/// building models with level data.
/// </summary>
internal class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
{
    /// <summary>
    /// Level entry for the mapping UI, built from a source-model level together with its current
    /// mapping state.
    /// </summary>
    private BoxPropertyDropdown _calbedexLevels = null!;
    private string _newLevelName = string.Empty;
    private DocumentRecord _selectedCalbedexLevel = null!;
    private bool _isMappedInitially;

    public PluginWeb_LevelMapping(AssetEntry level)
    {
        // Name and Guid are inherited from the base data.
        Name = level.Name; // Note: For linked models, the level.Name will be what the level is named in the host model.
        Guid = level.Guid;
        Elevation = level.GetElevation();

        // Shares the list instance from the level, so changes made through either object show up
        // in the other.
        SourceGuids = level.SourceGuids;

        // Explicitly null even though the property is declared non-nullable; server code must not
        // read it before the client fills it.
        CalbedexLevels = null!; // Filled on client side.
        SelectedCalbedexLevel = level.SelectedCalbedexLevel;

        IsMappedInitially = level.IsMapped();
        // Inverts the source flag, so levels default to exported unless they are marked not for
        // export.
        IsChosenForExport = !level.IsNotForExport();
        // Always false when sent, so enabling a level is left entirely to the client.
        IsEnabled = false; // Only overwritten in the client.
    }

    /// <summary>
    /// Datastructure expected from the client when a mappable level is specified.
    /// </summary>
    public BoxPropertyDropdown CalbedexLevels
    {
        get => _calbedexLevels;
        set => _calbedexLevels = value;
    }

    /// <summary>
    /// A placeholder name for a new level provided by the client, otherwise null.
    /// </summary>
    public string NewLevelName
    {
        get => _newLevelName;
        set => _newLevelName = value;
    }

    /// <summary>
    /// The client provided selected level for mapping.
    /// </summary>
    public DocumentRecord SelectedCalbedexLevel
    {
        get => _selectedCalbedexLevel;
        set => _selectedCalbedexLevel = value;
    }

    /// <summary>
    /// Determines the initial mapped state of the level as a starting point for the mapping UI.
    /// </summary>
    public bool IsMappedInitially
    {
        get => _isMappedInitially;
        set => _isMappedInitially = value;
    }
}
