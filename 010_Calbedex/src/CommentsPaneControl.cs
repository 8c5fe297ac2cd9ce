using System.Windows.Controls;

/// <summary>
/// Written for this project from its callers (AppFlags): the WPF content of the "Calbedex Comments"
/// dock pane. It shows the comment session put into it and reloads it on request.
/// </summary>
public class CommentsPaneControl : UserControl
{
    private FormState current;

    public void SelectItem(FormState formState)
    {
        current = formState;
        Content = formState?.View;
    }

    public void RefreshComments()
    {
        current?.Refresh();
    }
}

/// <summary>
/// Written for this project from its callers: what the pane shows, a view and how to reload it.
/// </summary>
public abstract class FormState
{
    public abstract object View { get; }

    public abstract void Refresh();
}
