using System;

/// <summary>
/// Marker on the attribute classes the program declares for itself (VersionAttribute).
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
internal sealed class MarkerAttribute : Attribute
{
}
