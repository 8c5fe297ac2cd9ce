namespace App {
    public sealed partial class ExportSelectionPage : System.Windows.Controls.UserControl, IWizardPage {
    }
}
