/*
 * Applies a selection to a list of items, given upload callbacks.
 */
using System.Collections.Generic;

public interface ISelectionApplier
{
    void ApplySelection(IUploadCallbacks callbacks, mp selection, List<blc> items);
}
