/*
 * Pairs an export status with a message, both fixed at construction and exposed read-only through
 * GetStatus and the Message property.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

public sealed class ExportOutcome
{
    private readonly ExportStatus _status;
    private readonly Messages.IMessage _message;

    public ExportOutcome(Messages.IMessage message, ExportStatus status)
    {
        _message = message;
        _status = status;
    }

    public ExportStatus GetStatus()
    {
        return _status;
    }

    public Messages.IMessage Message => _message;
}
