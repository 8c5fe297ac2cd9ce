/*
 * Abstract plugin descriptor that holds the Type given at construction; subclasses supply the name
 * and a method that returns a PluginInstance.
 */
using System;

internal abstract class TypeReference
{
    private readonly Type pluginType;
    public abstract PluginInstance Factory();
    public abstract string Name { get; }

    protected TypeReference(Type type)
    {
        pluginType = type;
    }

    public Type GetBoundType()
    {
        return pluginType;
    }

    public string GetTypeName()
    {
        return GetBoundType().FullName;
    }
}
