/*
 * Selection contract: a nullable selected EntityId, the selected dated items and a label.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;

public interface IDocumentSelection {
    EntityId? GetSelectedId();
    void SetSelectedId(EntityId? id);
    List<IDatedItem> GetSelectedItems();
    string GetSelectionLabel();
}
