using System;
using System.Collections.Generic;
using System.ComponentModel;

public interface ICustomColumnHost
{
    void AddColumn(PluginWeb_CustomColumn column);

    void SetButtonProvider(ICustomButtonProvider provider);

    void SetEnabled(bool enabled);
}
