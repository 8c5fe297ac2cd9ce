/// <summary>
/// Window abstraction with a title, a width available as both property and methods, a
/// size-to-content mode, closing handlers, dialog and result flags, close and content access. A
/// closing handler can set Cancel to keep the window open.
/// </summary>
public interface IWindowView
{
    string Title { get; set; }

    double GetWidth();

    void SetWidth(double width);

    System.Windows.SizeToContent GetSizeToContent();

    void SetSizeToContent(System.Windows.SizeToContent sizeToContent);

    double Width { get; set; }

    void AddClosingHandler(System.ComponentModel.CancelEventHandler handler);

    void RemoveClosingHandler(System.ComponentModel.CancelEventHandler handler);

    System.Nullable<bool> GetDialogResult();

    System.Nullable<bool> GetResultFlag();

    void SetResultFlag(System.Nullable<bool> value);

    void Close();

    WindowContent GetContent();
}
