/// <summary>
/// Validator over constraints with two private checks: a positive int and a positive id.
/// </summary>
internal sealed class PropertyValidator : ValidatorBase<Constraint>
{
    private static bool IsPositive(int value)
    {
        return value > 0;
    }

    private static bool IsPositiveLong(EntityId id)
    {
        return (long)id > 0L;
    }
}
