using System.Windows.Controls;
using System.Windows.Input;

namespace BoxUpload
{
    /// <summary>
    /// The handler the page's cell style names (defined in no part; written from its callers, as the 010
    /// SiteSelectionPage's HandleCellInput): a click or key on a cell that is not being edited focuses it
    /// and selects its row, so one click reaches the row's checkbox.
    /// </summary>
    public sealed partial class UploadPage2
    {
        private void DataGridCell_PreviewInput(object sender, InputEventArgs e)
        {
            DataGridCell cell = sender as DataGridCell;
            if (cell == null || cell.IsEditing || cell.IsReadOnly)
                return;
            if (!cell.IsFocused)
                cell.Focus();
            DataGridRow row = ItemsControl.ContainerFromElement(ModelGrid, cell) as DataGridRow;
            if (row != null)
                row.IsSelected = true;
        }
    }
}
