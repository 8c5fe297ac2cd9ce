/// <summary>
/// Converts a T to text, and an arbitrary object into a T.
/// </summary>
internal interface IStringConverter<T>
{
    string ToText(T value);
    T FromObject(object value);
}
