/// <summary>
/// Holds one untyped object value with get and set.
/// </summary>
internal interface IValueHolder
{
    object GetValue();

    void SetValue(object value);
}
