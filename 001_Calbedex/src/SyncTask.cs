/*
 * Named task holding SyncItems, with active, complete, cancelled and retry flags, a SyncStatus and
 * a message.
 */
using System.Collections.Generic;

internal sealed class SyncTask
{
    public string Name;
    public List<SyncItem> Items;
    public bool IsActive;
    public bool IsComplete;
    public SyncStatus Status;
    public string Message;
    public bool IsCancelled;
    public bool IsRetry;
}
