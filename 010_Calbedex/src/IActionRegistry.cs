/*
 * Registry of Action callbacks keyed by name, removable one at a time or all at once.
 */
using System;

internal interface IActionRegistry {
    void RegisterAction(string name, Action action);
    void UnregisterAction(string name, Action action);
    void ClearActions();
}
