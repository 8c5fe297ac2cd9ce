using System;

/// <summary>Marks a member DataMemberContractResolver leaves out of the JSON (written for this project from that caller).</summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
internal sealed class SkipJsonAttribute : Attribute
{
}
