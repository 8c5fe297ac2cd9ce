/// <summary>
/// Holds an untyped object value with get and set access.
/// </summary>
internal interface IValueHolder
{
    object GetValue();
    void SetValue(object value);
}
