/// <summary>
/// Exposes a DataProvider instance.
/// </summary>
internal interface IProvider
{
    DataProvider GetProvider();
}
