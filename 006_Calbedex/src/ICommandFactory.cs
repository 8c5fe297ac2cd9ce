/// <summary>
/// Factory that creates a project session bound to the given command runner.
/// </summary>
public interface ICommandFactory
{
    IProjectSession CreateSession(ICommandRunner runner);
}
