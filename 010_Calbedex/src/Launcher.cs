/// <summary>
/// Starts the ServiceLocator instance, then returns zero as the result.
/// </summary>
public sealed class Launcher
{
    public int Run( string[] args )
    {
        ServiceLocator.GetInstance().Start();
        return 0;
    }
}
