/// <summary>
/// The owner a MeasuredFeature holds (no member of it is used).
/// </summary>
internal sealed class Party
{
}
