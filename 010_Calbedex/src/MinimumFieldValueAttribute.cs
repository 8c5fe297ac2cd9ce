using System;

/// <summary>
/// Marks a constant as the smallest value its field takes (written for this project from
/// PluginWeb_CustomColumn, which puts it on MinimumColumnWidth; nothing reads it).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
internal sealed class MinimumFieldValueAttribute : Attribute
{
}
