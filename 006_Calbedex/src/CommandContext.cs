/*
 * Bundles a browser host, a plugin document and a list of command modules; copying this struct
 * shares the same Commands list instance.
 */
using System.Collections.Generic;

public struct CommandContext
{
    public BrowserHost Context;
    public PluginDocument Document;
    public List<CommandModule> Commands;
}
