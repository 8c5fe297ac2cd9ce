/*
 * Returns the text of the DescriptionAttribute on an enum value's named member; throws when the
 * member or attribute is missing.
 */
using System;
using System.ComponentModel;
using System.Reflection;

internal static class EnumExtensions
{
	#region Static Methods

	public static string GetDescription(this Enum value)
	{
		Type type = value.GetType();
		return type.GetMember(value.ToString())[0].GetCustomAttribute<DescriptionAttribute>().Description;
	}

	#endregion
}
