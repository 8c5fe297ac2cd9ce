global using FormState = ClashPane;
using System.Windows.Controls;

/// <summary>
/// The WPF content of the "Calbedex Comments" dock pane. It shows the comments page put into it and
/// reloads it on request.
/// </summary>
public class CommentsPaneControl : UserControl
{
    private FormState current;

    internal void SelectItem(FormState formState)
    {
        current = formState;
        Content = formState?.View;
    }

    public void RefreshComments()
    {
        ((ISession)current)?.Refresh();
    }
}
