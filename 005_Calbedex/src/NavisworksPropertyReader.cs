/*
 * Reads properties of a Navisworks model's root item, flattening every property category into one
 * list. Names are listed only for scalar values. A lookup takes the first property whose display
 * name matches and renders its value as text.
 */
using Autodesk.Navisworks.Api;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

internal sealed class NavisworksPropertyReader
{
	private static List<DataProperty> CollectProperties(Model navisworksModel) 
	{
		return navisworksModel.RootItem.PropertyCategories
			.Select(category => category.Properties)
			.SelectMany(properties => properties)
			.ToList();
	}

	/// <summary>
	/// A name can appear more than once when several categories carry it.
	/// </summary>
	public static List<string> GetPropertyNames(Model navisworksModel)
	{
        var propCategories = CollectProperties(navisworksModel);
        
        IEnumerable<DataProperty> propertyCategories = (
			from p in propCategories
			where IsScalarValue(p.Value)
			select p
		);
        
		return propertyCategories.Select(p => p.DisplayName).ToList();
	}

	public static string GetPropertyDisplayValue(Model navisworksModel, string propertyName) 
	{
        var propCategories = CollectProperties(navisworksModel);

		// The match is ordinal and case-sensitive; when nothing matches, the null value formats to
		// an empty string.
		return FormatValue(propCategories.FirstOrDefault<DataProperty>((p) => string.Equals(p.DisplayName, propertyName))?.Value);
	}

	private static bool IsScalarValue(VariantData vData) 
	{
		if (vData.IsNamedConstant) 
		{
			return false;
		}
		if (vData.IsPoint2D)
		{
			return false;
		}
		if (vData.IsPoint3D)
		{
			return false;
		}
		if (vData.DataType == VariantDataType.None)
		{
			return false;
		}
		return true;
	}

	private static string FormatValue(VariantData vData) 
	{
		if (vData == null)
		{
			return string.Empty;
		}

		switch (vData.DataType)
		{
			case VariantDataType.Double:
			case VariantDataType.DoubleLength:
			case VariantDataType.DoubleAngle:
			case VariantDataType.DoubleArea:
			case VariantDataType.DoubleVolume:
				// Rounded to three decimals in invariant culture, so 2.34567 gives "2.346".
				return Math.Round(vData.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture);

			case VariantDataType.Int32:
				return vData.ToInt32().ToString();

			case VariantDataType.Boolean:
				return vData.ToBoolean().ToString();

			case VariantDataType.DisplayString:
				return vData.ToDisplayString();

			case VariantDataType.DateTime:
				return vData.ToDateTime().ToString(CultureInfo.InvariantCulture);

			case VariantDataType.IdentifierString:
				return vData.ToIdentifierString();

			case VariantDataType.None:
			case VariantDataType.NamedConstant:
			case VariantDataType.Point3D:
			case VariantDataType.Point2D:
			default:
				// Any other value type throws, so looking up a name whose value is a point or a
				// named constant fails here.
				throw new ArgumentOutOfRangeException();
		}
	}

}
