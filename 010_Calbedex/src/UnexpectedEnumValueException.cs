using System;

/// <summary>Thrown by the enum mappers on a value they have no case for (written for this project from those callers).</summary>
internal sealed class UnexpectedEnumValueException : Exception
{
    public UnexpectedEnumValueException(Enum value) : base(Convert.ToString(value))
    {
    }
}
