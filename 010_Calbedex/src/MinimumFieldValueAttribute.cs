using System;

/// <summary>
/// Marks a constant as the smallest value its field takes (PluginWeb_CustomColumn puts it on
/// MinimumColumnWidth; nothing reads it).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
internal sealed class MinimumFieldValueAttribute : Attribute
{
}
