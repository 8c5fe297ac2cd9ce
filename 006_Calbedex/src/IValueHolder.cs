/// <summary>
/// Untyped get and set of a single object value.
/// </summary>
internal interface IValueHolder
{
    object GetValue();
    void SetValue(object value);
}
