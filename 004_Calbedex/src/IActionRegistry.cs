using System;
using System.Collections.Generic;
using System.ComponentModel;

internal interface IActionRegistry {
    void RegisterAction(string name, Action action);
    void UnregisterAction(string name, Action action);
    void ClearActions();
}
