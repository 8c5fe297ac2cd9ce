namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Extension of <see cref="PluginWeb_LevelDataShared"/> with more clarification when passing data to the client for user input for building models with level data.
/// </summary>
internal class PluginWeb_LevelCreation : PluginWeb_LevelDataShared
{
    /// <summary>
    /// Defaults to empty rather than null so the client always receives a string.
    /// </summary>
    private string _sourceModelFileName = string.Empty;
    /// <summary>
    /// Defaults to false until the caller marks the level as already present in the building.
    /// </summary>
    private bool _isExisting;

    /// <summary>
    /// The file name of the building model that the level is chosen from.
    /// </summary>
    public string SourceModelFileName
    {
        get => _sourceModelFileName;
        set => _sourceModelFileName = value;
    }

    /// <summary>
    /// Determines whether the level should be created in the building if it doesn't already exist.
    /// </summary>
    public bool IsExisting
    {
        get => _isExisting;
        set => _isExisting = value;
    }
}
