/// <summary>
/// Supplies an optional value through IBoxedValue.
/// </summary>
internal interface IValueProvider
{
    IBoxedValue GetValue();
}
