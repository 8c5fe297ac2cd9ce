/*
 * Finds a dependencies file that sits beside the assembly defining a given type and pairs its path
 * with a locator string built from the type's full name. ForType is the only way to create an
 * instance, because the constructor is private, and it returns null when no such file exists. Load
 * then hands the stored path and locator to ResourcePackage.Open.
 */
using System;
using System.IO;

internal sealed class TypeResourceLocator
{
    private readonly string dependencies;
    private readonly string locator;

    /// <summary>
    /// Private, so every instance comes from ForType and its path pointed to an existing file when
    /// it was built.
    /// </summary>
    private TypeResourceLocator(string dependenciesFilePath, string locatorScheme)
    {
        dependencies = dependenciesFilePath;
        locator = locatorScheme;
    }

    private string Dependencies
    {
        get
        {
            return dependencies;
        }
    }

    private string Locator
    {
        get
        {
            return locator;
        }
    }

    /// <summary>
    ///     Creates a new instance with dependencies and uri as file locator
    /// </summary>
    /// <param name="assemblyType"></param>
    /// <returns></returns>
    public static TypeResourceLocator ForType(Type assemblyType)
    {
        // The cast to object compares the reference itself and bypasses any overloaded equality
        // operator on Type.
        if ((object) assemblyType == null)
            return null;
        // Swaps the extension of the assembly's manifest module path, so the file is looked for in
        // the same folder as the assembly.
        var dependenciesFilePath =
            Path.ChangeExtension(assemblyType.Assembly.ManifestModule.FullyQualifiedName, StringResolver.ResolveString(1081585755));
        if (!File.Exists(dependenciesFilePath))
            return null;
        // The locator is a resolved prefix followed by the type's full name, so each type gets its
        // own locator within the same dependencies file.
        var str = StringResolver.ResolveString(1081483466) + assemblyType.FullName;
        return new TypeResourceLocator(dependenciesFilePath, str);
    }

    public ResourcePackage Load()
    {
        var dependencies = Dependencies;
        // Opens the package on every call; nothing is cached between calls.
        var package = ResourcePackage.Open(dependencies, Locator);
        return package;
    }
}
