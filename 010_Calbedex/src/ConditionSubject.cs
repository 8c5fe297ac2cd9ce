/// <summary>
/// Written for this project from its caller (AlwaysPassCondition names it as its subject): no member is read.
/// </summary>
public sealed class ConditionSubject
{
}
