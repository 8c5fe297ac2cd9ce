using System.Resources;

/// <summary>
/// The resource-string class of the plug-in's resx file. The strings are read from the assembly's
/// embedded resources, which are not in the repository.
/// </summary>
internal static partial class Resources
{
    private static ResourceManager resourceManager;

    private static ResourceManager ResourceManager => resourceManager ??= new ResourceManager("Calbedex.Properties.Resources", typeof(Resources).Assembly);

    internal static string STRING_ROOT_PATH => ResourceManager.GetString(nameof(STRING_ROOT_PATH));

    internal static string STRING_DEFAULT_VERSION => ResourceManager.GetString(nameof(STRING_DEFAULT_VERSION));

    internal static string STRING_RENDER_FILE_PREFIX => ResourceManager.GetString(nameof(STRING_RENDER_FILE_PREFIX));
}
