/// <summary>
/// Untyped value provider with a validity check and a reset.
/// </summary>
internal interface IValueProvider2
{
    bool IsValid();

    object GetValue();

    void Reset();
}
