/// <summary>Answer of a two-button question.</summary>
public enum CustomMessageBoxResult
{
    OK,
    Cancel
}

/// <summary>
/// Two-button question through the plug-in's message-box bridge (Dispatcher2 = ServiceRegistry). No
/// answer (no bridge registered) counts as Cancel.
/// </summary>
internal static class HTMLUtils
{
    public static CustomMessageBoxResult ShowMessageBox(string title, string header, string body, string okText, string cancelText)
    {
        var result = ServiceRegistry.ShowMessage(header + "\n" + body, title, MessageButtons.OKCancel, MessageIcon.Question);
        return result == System.Windows.Forms.DialogResult.OK ? CustomMessageBoxResult.OK : CustomMessageBoxResult.Cancel;
    }
}
