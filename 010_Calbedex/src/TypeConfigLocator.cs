using System;
using System.IO;

/// <summary>
/// Locates the configuration file belonging to a type's assembly.
/// </summary>
internal sealed class TypeConfigLocator
{
    /// <summary>
    /// Full path of the discovered configuration file.
    /// </summary>
    private readonly string executableName;

    /// <summary>
    /// Name derived from the type.
    /// </summary>
    private readonly string binaryName;

    /// <summary>
    /// Initializes a new instance of the <see cref="TypeConfigLocator"/> class.
    /// </summary>
    /// <param name="executable">Path of the discovered configuration file.</param>
    /// <param name="name">Name derived from the type.</param>
    private TypeConfigLocator(string executable, string name)
    {
        executableName = executable;
        binaryName = name;
    }

    /// <summary>
    /// Gets the path of the configuration file.
    /// </summary>
    /// <returns>Path of the configuration file.</returns>
    private string GetExecutableName()
    {
        return executableName;
    }

    /// <summary>
    /// Gets the name derived from the type.
    /// </summary>
    /// <returns>Name derived from the type.</returns>
    private string GetBinaryName()
    {
        return binaryName;
    }

    /// <summary>
    /// Discovers the configuration file next to the assembly that implements the given type.
    /// </summary>
    /// <param name="type">The type to discover from.</param>
    /// <returns>An instance of <see cref="TypeConfigLocator"/>, or null if the type is null or no file exists.</returns>
    public static TypeConfigLocator Create(Type type)
    {
        if (type is null)
        {
            return null;
        }

        // The configuration file sits next to the assembly module with a changed extension.
        string configPath = Path.ChangeExtension(type.Assembly.ManifestModule.FullyQualifiedName, StringResolver.ResolveString(194118861));

        // Returning null rather than an instance means a caller never gets a locator whose path
        // was missing when it was created.
        if (!File.Exists(configPath))
        {
            return null;
        }

        // type.FullName is null for generic parameters, so the name would then be just the prefix.
        string name = StringResolver.ResolveString(194221148) + type.FullName;

        return new TypeConfigLocator(configPath, name);
    }

    /// <summary>
    /// Loads the XML configuration from the discovered file.
    /// </summary>
    /// <returns>An instance of <see cref="XmlResourceIndex"/> with the configuration.</returns>
    public XmlResourceIndex Load()
    {
        string name = GetExecutableName();
        // The file could be removed after Create runs; Load does not check again.
        return XmlResourceIndex.Load(name, GetBinaryName());
    }
}
