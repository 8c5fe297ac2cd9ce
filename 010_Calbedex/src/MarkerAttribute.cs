using System;

/// <summary>
/// Marker on the attribute classes the program declares for itself (VersionAttribute). Written for
/// this project from that use.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
internal sealed class MarkerAttribute : Attribute
{
}
