/// <summary>
/// Converts a T to a string and back from an untyped value.
/// </summary>
internal interface IStringCodec<T>
{
    string Serialize(T value);

    T Deserialize(object value);
}
