using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Extension methods for Reflection
/// </summary>
internal static class TypeExtensions
{
    /// <summary>
    /// Get if a type is a class
    /// </summary>
    public static bool IsClassType(this Type type)
    {
        // Thin wrappers over the matching Type properties, so a null type throws
        // NullReferenceException here rather than returning false.
        return type.IsClass;
    }

    /// <summary>
    /// Check if a System.Type is a Generic. If so it means that is has generic parameters
    /// </summary>
    /// <returns>Whether the current type is generic</returns>
    public static bool IsGenericType(this Type type)
    {
        return type.IsGenericType;
    }

    /// <summary>
    /// Get if a type is an enum
    /// </summary>
    public static bool IsEnumType(this Type type)
    {
        return type.IsEnum;
    }

    /// <summary>
    /// Check if a type is an array
    /// </summary>
    public static bool IsArrayType(this Type type)
    {
        return type.IsArray;
    }

    /// <summary>
    /// Check is a type is public
    /// </summary>
    public static bool IsPublicType(this Type type)
    {
        return type.IsPublic;
    }

    /// <summary>
    /// Get the first generic argument of the current System.Type instance
    /// </summary>
    public static Type GetFirstGenericArgument(this Type type)
    {
        // Throws IndexOutOfRangeException when the type has no generic arguments, so call it only
        // after IsGenericType returns true.
        return type.GetGenericArguments()[0];
    }

    /// <summary>
    /// Get public properties for a type
    /// </summary>
    public static IEnumerable<PropertyInfo> GetPublicInstanceProperties(this Type type)
    {
        // Only public instance members are returned; static and non-public properties are left
        // out, and inherited public ones are included.
        return type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
    }

    /// <summary>
    /// Get public fields for a type
    /// </summary>
    public static IEnumerable<FieldInfo> GetPublicInstanceFields(this Type type)
    {
        return type.GetFields(BindingFlags.Public | BindingFlags.Instance);
    }
}
