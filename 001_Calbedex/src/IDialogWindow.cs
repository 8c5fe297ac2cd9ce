/*
 * Dialog window abstraction covering title, height, width, sizing mode, closing handlers, dialog
 * result, active state, closing and owner.
 */
using System.ComponentModel;
using System.Windows;

public interface IDialogWindow
{
    string Title { get; set; }
    double GetHeight();
    void SetHeight(double height);
    SizeToContent GetSizeToContent();
    void SetSizeToContent(SizeToContent sizeToContent);
    double Width { get; set; }
    /// <summary>
    /// Handlers get CancelEventArgs, so any of them can stop the window from closing by setting
    /// Cancel.
    /// </summary>
    void AddClosingHandler(CancelEventHandler handler);
    void RemoveClosingHandler(CancelEventHandler handler);
    bool? GetDialogResult();
    bool? GetIsActive();
    void SetDialogResult(bool? result);
    void Close();
    WindowOwner GetOwner();
}
