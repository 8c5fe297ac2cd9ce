/// <summary>
/// The subject AlwaysPassCondition names; no member is read.
/// </summary>
public sealed class ConditionSubject
{
}
