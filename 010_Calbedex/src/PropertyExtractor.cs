/*
 * Reads the properties on a model's root item, lists the display names of those whose values can
 * be turned into text, and looks up one property by display name to return its value as a string.
 * Both public methods rebuild the flattened property list on each call, so nothing is cached
 * between them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Navisworks.Api;

internal sealed class PropertyExtractor
{
    private static List<DataProperty> GetAllProperties(Model model)
    {
        // Categories are flattened in order into one list, so properties that share a display name
        // across categories are all kept.
        return model.RootItem.PropertyCategories.Select(c => c.Properties).SelectMany(p => p).ToList();
    }

    public static List<string> GetDisplayNames(Model model)
    {
        // A name appears once for each displayable property that carries it, so the list can hold
        // repeats.
        return (from p in GetAllProperties(model) where IsDisplayable(p.Value) select p.DisplayName).ToList();
    }

    /// <summary>
    /// Return string representation of the property.
    /// Returns empty string if requested property is not found.
    /// </summary>
    public static string GetPropertyValue(Model model, string name)
    {
        // Matching is exact and case-sensitive and the first match wins; when nothing matches, the
        // null-conditional yields null, which FormatValue turns into an empty string.
        return FormatValue(GetAllProperties(model).FirstOrDefault(p => string.Equals(p.DisplayName, name))?.Value);
    }

    private static bool IsDisplayable(VariantData data)
    {
        // Named constants, points and empty values are excluded because FormatValue throws for them,
        // so listed names stay formattable.
        if (data.DataType == VariantDataType.None) return false;
        if (data.IsNamedConstant) return false;
        if (data.IsPoint2D) return false;
        if (data.IsPoint3D) return false;
        return true;
    }

    /// <summary>
    /// Return string representation of the property
    /// </summary>
    private static string FormatValue(VariantData data)
    {
        if (data == null) return string.Empty;

        return data.DataType switch
        {
            VariantDataType.Double
            or VariantDataType.DoubleLength
            or VariantDataType.DoubleAngle
            or VariantDataType.DoubleArea
            or VariantDataType.DoubleVolume => Math.Round(data.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture),
            VariantDataType.Int32 => data.ToInt32().ToString(),
            VariantDataType.Boolean => data.ToBoolean().ToString(),
            VariantDataType.DisplayString => data.ToDisplayString(),
            VariantDataType.DateTime => data.ToDateTime().ToString(CultureInfo.InvariantCulture),
            VariantDataType.IdentifierString => data.ToIdentifierString(),
            VariantDataType.None
            or VariantDataType.NamedConstant
            or VariantDataType.Point3D
            or VariantDataType.Point2D => throw new ArgumentOutOfRangeException(),
            var _ => throw new ArgumentOutOfRangeException()
        };
    }
}
