using System;

/// <summary>Marks a member DataMemberContractResolver leaves out of the JSON.</summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
internal sealed class SkipJsonAttribute : Attribute
{
}
