/// <summary>
/// Untyped holder whose value can be read and replaced.
/// </summary>
internal interface IValueHolder
{
    object GetValue();
    void SetValue(object value);
}
