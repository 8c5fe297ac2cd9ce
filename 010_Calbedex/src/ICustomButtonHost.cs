using Calbedex.Plugins.Core.Upload.RPC.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

public interface ICustomButtonHost
{
    PluginWeb_CustomButton GetButton();
    void Bind(ApplicationContext context, List<string> values);
}
