/// <summary>
/// Handles either a parsed command record or a raw message string.
/// </summary>
internal interface IMessageHandler
{
    void Handle(CommandRecord command);

    void HandleRaw(string message);
}
