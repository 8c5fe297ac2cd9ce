using Calbedex.Plugins.Core.Upload.RPC.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

public interface IToolbarBuilder
{
    void AddColumn(PluginWeb_CustomColumn column);
    void AddButton(ICustomButtonHost button);
    void SetEnabled(bool enabled);
}
