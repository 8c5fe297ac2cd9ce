using System.Windows.Controls;
using System.Windows.Input;

namespace App.Export {
    /// <summary>
    /// The cell handler the page's cell styles call: a click or key on a cell that is not being edited
    /// focuses it and selects it, or its row when the grid selects full rows, so one click reaches the
    /// row's checkbox. The Box/CAD building page's cell style (UploadPage2) uses it too.
    /// </summary>
    public sealed partial class SiteSelectionPage {
        internal static void HandleCellInput(DataGridCell cell, InputEventArgs e) {
            if (cell == null || cell.IsEditing || cell.IsReadOnly) {
                return;
            }
            if (!cell.IsFocused) {
                cell.Focus();
            }
            DataGrid grid = FindParent<DataGrid>(cell);
            if (grid == null) {
                return;
            }
            if (grid.SelectionUnit != DataGridSelectionUnit.FullRow) {
                cell.IsSelected = true;
                return;
            }
            DataGridRow row = FindParent<DataGridRow>(cell);
            if (row != null) {
                row.IsSelected = true;
            }
        }
    }
}
