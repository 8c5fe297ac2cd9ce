/*
 * Message box and dialog contract. Configure supplies a language, a translator from a key and
 * format arguments to text, and a dispatcher that receives actions to run. Messages and dialogs
 * take a title, text, an icon, a close callback and button requests. ShowChoice takes three option
 * labels and returns a nullable result.
 */
using System;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

internal interface IMessageBoxService
{
    void Configure(string language, Func<string, object[], string> translate, Action<Action> dispatch);
    void Close();
    void ShowMessage(string title, string message, MessageBoxIconType2 icon, Action onClosed, MessageBoxRequest[] buttons);
    void ShowMessage(abm message);
    void ShowDialog(string title, string message, MessageBoxIconType2 icon, Action onClosed, MessageBoxRequest[] buttons);
    cia? ShowChoice(string title, string message, string firstOption, string secondOption, string thirdOption);
    /// <summary>
    /// Returns a disposable IDialogSession tied to the given rule.
    /// </summary>
    IDialogSession GetHandle(RuleSets.cb rule);
    void Attach(RuleSets.cb rule);
    void SetButtons(bool okEnabled, bool cancelEnabled);
    void Dismiss();
    cct CreateDialog(string title, string message, DialogButtons buttons, MessageIcon icon);
}
