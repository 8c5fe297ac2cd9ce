/*
 * Attribute holding one byte version number, allowed once on a class, struct, method, interface or
 * delegate and not inherited.
 */
using System;

[AttributeUsage( AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false )]
[Marker]
internal sealed class VersionAttribute : Attribute
{
    public readonly byte Version;

    public VersionAttribute( byte version )
    {
        Version = version;
    }
}
