/*
 * Messaging surface that registers named handlers with a dispatcher and shows messages, dialogs,
 * three-way choices and a native message box. It also creates editor sessions or applies editor
 * settings, and sets two flags and refreshes.
 */
using System;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

internal interface IWebMessenger
{
    /// <summary>
    /// The handler takes a string and an argument array and returns a string; the dispatcher
    /// receives an Action to run.
    /// </summary>
    void Register(string name, Func<string, object[], string> handler, Action<Action> dispatcher);
    void Reset();
    void ShowMessage(string title, string text, MessageBoxKind kind, Action onClose, MessageBoxRequest[] buttons);
    void ShowMessageBox(MessageBoxData data);
    void ShowDialog(string title, string text, MessageBoxKind kind, Action onClose, MessageBoxRequest[] buttons);
    MessageBoxResult2? ShowChoice(string title, string text, string first, string second, string third);
    IEditSession CreateEditor(MessageBoxOptions.EditorSettings settings);
    void ApplyEditor(MessageBoxOptions.EditorSettings settings);
    void SetFlags(bool first, bool second);
    void Refresh();
    DialogChoice ShowNativeMessageBox(string text, string caption, MessageButtons buttons, MessageIcon icon);
}
