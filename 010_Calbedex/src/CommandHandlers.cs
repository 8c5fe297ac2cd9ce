/*
 * Implements IDialogService with members that do nothing: the void members ignore their arguments,
 * ShowDialog returns null, CreateView hands back a new NoOpListener, and CreateWindow always
 * returns DialogResult.dkj, so callers get fixed results without any interaction.
 */
using System;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

internal sealed class CommandHandlers : IDialogService
{
    public void RunScript(string script, Func<string, object[], string> invoke, Action<Action> dispatch)
    {
    }
    public void Close()
    {
    }
    public void ShowMessage(string title, string message, MessageBoxIconType2 icon, Action onClose, params MessageBoxRequest[] buttons)
    {
    }
    public void ShowMessage(MessageArgs args)
    {
    }
    public void ShowConfirmBox(string title, string message, MessageBoxIconType2 icon, Action onConfirm, params MessageBoxRequest[] buttons)
    {
    }
    public cia? ShowDialog(string title, string message, string firstButton, string secondButton, string thirdButton)
    {
        // default for a nullable type is null, so every caller receives null whatever button
        // labels are passed.
        cia? result = default;
        return result;
    }
    public IImportSession CreateView(Messages.LocalizedMessage message)
    {
        return new NoOpListener();
    }
    public DialogResult CreateWindow(string title, string message, MessageButtons buttons, MessageIcon icon)
    {
        return DialogResult.dkj;
    }
    public void RemoveView(Messages.LocalizedMessage message)
    {
    }
    public void __na2babdd60acdc0efbfa4731a()
    {
    }

    public void SetBusy(bool busy, bool cancelable = false)
    {
    }
}
