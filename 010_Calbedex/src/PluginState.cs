/// <summary>The state PluginStateData2 holds (written for this project; only the values its caller names).</summary>
internal enum PluginState
{
    FilesOnly,
    ViewerOnly
}
