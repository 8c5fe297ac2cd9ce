/// <summary>
/// Creates a plugin view for a given client session.
/// </summary>
public interface ISessionFactory
{
    IPluginView CreateManager(IClientSession session);
}
