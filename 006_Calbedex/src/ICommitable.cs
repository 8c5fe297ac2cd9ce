/// <summary>
/// Anything that offers a single Commit call.
/// </summary>
internal interface ICommitable
{
    void Commit();
}
