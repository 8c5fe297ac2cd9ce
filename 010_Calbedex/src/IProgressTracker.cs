using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

internal interface IProgressTracker
{
    string GetName();
    EntityId? GetStatus();
    void Reset();
    void SetProgress(double progress);
    bool IsRunning();
}
