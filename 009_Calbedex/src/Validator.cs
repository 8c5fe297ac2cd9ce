/*
 * Boolean checks that report a failure either by logging it through Diagnostics2.LogDebug or by
 * throwing a FluentValidation ValidationException.
 */
using FluentValidation;

internal static partial class Validator
{
    public static bool CheckFlag(bool condition, string message)
    {
        if(!condition)
            Diagnostics2.LogDebug(@"(listed in Annex II)" + message + ")", null);

        return condition;
    }

    public static bool CheckNotNull(object value, string message)
    {
        if(value == null)
            Diagnostics2.LogDebug(@"(listed in Annex II)" + message + ")", null);

        return value != null;
    }

    public static bool AlwaysValid(bool condition, string message)
    {
        // Both arguments are ignored.
        return true;
    }

    public static bool ThrowIfFalse(bool condition, string message)
    {
        if (!condition)
            throw new ValidationException(@"(listed in Annex II)" + message);

        // This method never returns false, because a false condition has already thrown.
        return true;
    }
}
