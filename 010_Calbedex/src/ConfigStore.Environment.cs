using System;
using Environment = Calbedex.Plugins.Core.RPC.Environment;

/// <summary>The environment of the current run, as the exporter hands it over.</summary>
internal static partial class ConfigStore
{
    private static Func<Environment> environmentFactory;

    public static void SetEnvironmentFactory(Func<Environment> factory)
    {
        environmentFactory = factory;
    }
}
