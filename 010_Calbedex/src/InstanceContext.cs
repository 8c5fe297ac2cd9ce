/// <summary>
/// Adds no members; its behavior comes from ValidatorBase over RangeOptions.
/// </summary>
internal sealed class InstanceContext : ValidatorBase<RangeOptions>
{
}
