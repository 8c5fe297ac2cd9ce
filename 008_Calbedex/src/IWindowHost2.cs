using System.ComponentModel;
using System.Windows;

/// <summary>
/// An interface for positioning the window while retaining the standard handling of Ok and Cancel
/// </summary>
public interface IWindowHost2
{
    /// <summary>
    /// Height and size-to-content go through methods, so a host can keep its own positioning while
    /// Ok and Cancel keep standard handling.
    /// </summary>
    string Title { get; set; }
    double GetHeight();
    void SetHeight(double height);
    SizeToContent GetSizeToContent();
    void SetSizeToContent(SizeToContent sizeToContent);
    double Width { get; set; }
    void AddClosingHandler(CancelEventHandler handler);
    void RemoveClosingHandler(CancelEventHandler handler);
    /// <summary>
    /// GetDialogResult and GetCloseResult are separate members, so the result set through
    /// SetDialogResult and the result the window closed with can be read apart.
    /// </summary>
    bool? GetDialogResult();
    bool? GetCloseResult();
    void SetDialogResult(bool? result);
    void CloseWindow();
    WindowContent GetWindowContent();
}
