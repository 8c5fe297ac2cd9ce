/*
 * Window abstraction that exposes the title, size, WPF SizeToContent, modal display, dialog
 * result, close and owner.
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
    /// Closing handlers receive CancelEventArgs and can set Cancel, and RemoveClosing must get the
    /// same handler instance to detach it.
    /// </summary>
    void AddClosing(CancelEventHandler handler);
    void RemoveClosing(CancelEventHandler handler);
    /// <summary>
    /// ShowDialog and GetDialogResult use a nullable bool, so the result can be true, false or
    /// null.
    /// </summary>
    bool? ShowDialog();
    bool? GetDialogResult();
    void SetDialogResult(bool? result);
    void Close();
    DialogOwner GetOwner();
}
