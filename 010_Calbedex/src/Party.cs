/// <summary>
/// The owner a MeasuredFeature holds (no member of it is used). Written from its caller.
/// </summary>
internal sealed class Party
{
}
