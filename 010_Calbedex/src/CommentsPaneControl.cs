global using FormState = ClashPane;
using System.Windows.Controls;

/// <summary>
/// Written for this project from its callers (AppFlags): the WPF content of the "Calbedex Comments"
/// dock pane. It shows the comments page put into it and reloads it on request.
/// </summary>
public class CommentsPaneControl : UserControl
{
    internal void SelectItem(FormState formState)
    {
        Content = formState;
    }

    public void RefreshComments()
    {
        (Content as FormState)?.Refresh();
    }
}
