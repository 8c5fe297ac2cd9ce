/// <summary>
/// Condition that passes every check and reports an empty message.
/// </summary>
public sealed class AlwaysPassCondition : ConditionBase<ConditionSubject>
{
	protected override bool TryCheck(out string message)
	{
		message = string.Empty;
		return true;
	}
}
