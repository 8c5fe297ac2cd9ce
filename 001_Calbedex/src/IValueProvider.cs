/// <summary>
/// Gets and sets one untyped object value, so callers must cast what they read.
/// </summary>
internal interface IValueProvider
{
    object GetValue();
    void SetValue(object value);
}
