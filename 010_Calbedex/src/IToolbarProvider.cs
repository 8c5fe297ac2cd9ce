using Calbedex.Plugins.Core.Upload.RPC.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

public interface IToolbarProvider
{
    void BuildToolbar(IToolbarBuilder builder, ApplicationContext context, List<FileRuleBase> rules);
}
