using Microsoft.Win32;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop.ComApi;

/// <summary>
/// Wraps a PairResolver that receives the same layers object in both of its roles.
/// </summary>
internal sealed class ValueResolver<TLayers, TEnum> where TLayers : ISerializer<TEnum>
{
    private readonly PairResolver<TLayers, TEnum> _parser;

    public ValueResolver(TLayers layers)
    {
        _parser = new(layers, layers);
    }

    /// <summary>
    /// Converts an enum value into a tuple.
    /// </summary>
    public (string LayerName, string Id) ResolvePair(TEnum enumName)
    {
        var tuple = _parser.GetTupleForEnum(enumName);
        return (tuple.Item1, tuple.Item2);
    }

    public string ResolveText(string enumValue)
    {
        var layerName = _parser.GetValueForKey(enumValue);
        return layerName;
    }

    public T ResolveValue<T>(string enumValue, string layerName) => _parser.CreateKeyVal<T>(enumValue, layerName);

    /// <summary>
    /// Converts a key into a tuple, or null if it is missing.
    /// </summary>
    public (string EnumName, string LayerName)? TryResolvePair(string enumName)
    {
        // The false argument asks for a lookup that may return null instead of failing. The method
        // then returns default, which is a null tuple.
        var tuple = _parser.GetTupleForKey(enumName, false);

        if (tuple is not null)
            return (tuple.Item1, tuple.Item2);

        return default;
    }
}
