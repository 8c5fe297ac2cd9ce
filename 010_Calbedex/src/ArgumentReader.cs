using System;
using Environment = Calbedex.Plugins.Core.RPC.Environment;

/// <summary>
/// Reads the command's arguments for NavisworksExporter2.ExportDocument: the environment is named
/// in the event's text the way EnvironmentConfig.GetEnvironmentName writes it (the enum name, lower
/// case); none or an unknown name gives Environment.None.
/// </summary>
internal static class ArgumentReader
{
    public static Environment GetEnvironmentName(TextEventArgs args)
    {
        Environment environment;
        return Enum.TryParse(args.GetText(), true, out environment) ? environment : Environment.None;
    }
}
