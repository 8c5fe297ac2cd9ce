/*
 * Defines a grid host that takes custom columns, buttons and a busy flag, plus a button provider
 * that applies its action to listed ids.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

public interface IPropertyGridHost
{
    void AddCustomColumn(PluginWeb_CustomColumn column);
    void AddCustomButton(ICustomButtonProvider buttonProvider);
    void SetBusy(bool busy);
}

public interface ICustomButtonProvider
{
    PluginWeb_CustomButton GetCustomButton();
    void ApplyCustomButton(PropertyContext context, List<string> ids);
}
