using System.Windows.Controls;
using System.Windows.Input;

namespace BoxUpload
{
    /// <summary>
    /// The handler the page's cell style names: the 010 SiteSelectionPage's cell handler, which focuses a
    /// cell that is not being edited and selects its row, so one click reaches the row's checkbox.
    /// </summary>
    public sealed partial class UploadPage2
    {
        private void DataGridCell_PreviewInput(object sender, InputEventArgs e)
        {
            App.Export.SiteSelectionPage.HandleCellInput(sender as DataGridCell, e);
        }
    }
}
