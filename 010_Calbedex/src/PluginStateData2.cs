/*
 * Holds a plugin state behind a getter and setter; IsTerminalState is true only for FilesOnly and
 * ViewerOnly.
 */
using Calbedex.Plugins.Core.Shared.Models;

internal sealed class PluginStateData2 : Plugin_AbstractData
{
    private PluginState state;

    public PluginState GetState()
    {
        return state;
    }

    public void SetState(PluginState value)
    {
        state = value;
    }

    public bool IsTerminalState()
    {
        if (GetState() == PluginState.FilesOnly)
        {
            return true;
        }

        return GetState() == PluginState.ViewerOnly;
    }
}
