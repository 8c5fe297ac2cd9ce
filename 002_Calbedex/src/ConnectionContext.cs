/*
 * Bundles a service host session, a repository and the loaded plugin command list.
 */
using System.Collections.Generic;

public struct ConnectionContext
{
    public IServiceHost Session;
    public xz Repository;
    public List<CommandsBase> Plugins;
}
