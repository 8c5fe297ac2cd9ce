/*
 * Answers session queries from the RPC client: project name and blocked state, login state, user
 * e-mail and full name, current language, module access and the Matomo configuration. Each method
 * delegates to EnvironmentProvider, ClientConfig or MatomoConfig.
 */
using System;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.RPC.Commands;

[Commands]
internal class SessionCommands : CommandModule
{
    public override string CommandsNamespace => @"RPC.SessionCommands";

    public string GetProjectName()
    {
        return EnvironmentProvider.GetProjectName();
    }

    public bool IsProjectBlocked()
    {
        return EnvironmentProvider.IsProjectBlocked();
    }

    public KeyValueStringString GetLanguage()
    {
        return ClientConfig.GetKeyValue(LocaleKeys.CurrentLanguage);
    }

    public string GetUserEmail()
    {
        return EnvironmentProvider.GetUserEmail();
    }

    public string GetUserFullName()
    {
        return EnvironmentProvider.GetUserFullName();
    }

    public bool IsLoggedIn()
    {
        return EnvironmentProvider.IsLoggedIn();
    }

    public bool IsModulePermittedForProject(string module)
    {
        // The TryParse result is not checked, so a module string that names no PluginFeature
        // leaves feature at the enum's default value, and that value is what gets checked.
        Enum.TryParse<PluginFeature>(module, out var feature);

        return EnvironmentProvider.HasModuleAccess(feature, false);
    }

    public MatomoConfig GetMatomoConfig()
    {
        // Returns null instead of a configuration when Matomo is disabled, so callers must handle
        // null.
        if (MatomoConfig.IsMatomoEnabled() == false)
        {
            return null;
        }

        return MatomoConfig.GetMatomoConfig();
    }
}
