/// <summary>The state PluginStateData2 holds (only the values its caller names).</summary>
internal enum PluginState
{
    FilesOnly,
    ViewerOnly
}
