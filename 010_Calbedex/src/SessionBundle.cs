using System.Collections.Generic;

public struct SessionBundle
{
    public ISession Session;
    public Command Context;
    public List<CommandRegistryBase> Commands;
}
