/// <summary>
/// Receives models and plain text messages.
/// </summary>
internal interface IStatusReceiver
{
    void Receive(ModelBase model);

    void ReceiveMessage(string message);
}
