using System;

/// <summary>Thrown by the enum mappers on a value they have no case for.</summary>
internal sealed class UnexpectedEnumValueException : Exception
{
    public UnexpectedEnumValueException(Enum value) : base(Convert.ToString(value))
    {
    }
}
