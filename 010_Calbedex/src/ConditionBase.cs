/// <summary>
/// The base of a condition on a subject, which checks and reports a message.
/// </summary>
public abstract class ConditionBase<T>
{
    protected abstract bool TryCheck(out string message);
}
