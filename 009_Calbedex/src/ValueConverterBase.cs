using System;

/// <summary>
/// Base of the value converters that store values in a serializable form and read them back. Its
/// one built subclass is SerializedValueConverter (the 005 ValueConverter is the same class under
/// other member names).
/// </summary>
internal abstract class ValueConverterBase
{
    public abstract object NullifyDefaultValue(Type type, object value);

    public abstract void ConvertToSerializable(ref Type type, ref object value);
}
