/*
 * Per-upload state held in public mutable fields; Reset restores a fresh empty state and disposes
 * the pending items.
 */
using System.Collections.Generic;

public sealed class UploadSession {
    public TreeModel tree = new TreeModel();
    public Dictionary<string, string> metadata = new Dictionary<string, string>();
    public List<PendingItem> pendingItems = new List<PendingItem>();
    public string label = string.Empty;

    public void Reset() {
        tree = new TreeModel();
        metadata = new Dictionary<string, string>();
        label = string.Empty;
        // Items are disposed before Clear so none is dropped undisposed; the list object itself is
        // kept.
        foreach (var proc in pendingItems) {
            proc.Dispose();
        }

        pendingItems.Clear();
    }
}
