/*
 * Answers client queries about the current session, user and project by delegating to SessionInfo,
 * LocalizationService and a config class, and keeps no state of its own.
 */
using System;
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.RPC.Commands
{
    [Commands]
    internal class SessionCommands : ServiceCommands
    {
        public override string CommandsNamespace => "SessionCommands";

        public string GetProjectName()
        {
            return SessionInfo.GetProjectName();
        }

        public bool IsProjectBlocked()
        {
            return SessionInfo.IsProjectBlocked();
        }

        public Client.Shared.Models.KeyValueStringString GetLanguage()
        {
            return LocalizationService.GetSessionLanguage(LanguageCode.Default);
        }

        public string GetUserEmail()
        {
            return SessionInfo.GetUserEmail();
        }

        public string GetUserFullName()
        {
            return SessionInfo.GetUserFullName() ;
        }

        public bool IsLoggedIn()
        {
            return SessionInfo.IsLoggedIn();
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive here, so a module name must match a ProjectModule member
        /// exactly. When parsing fails, &amp;&amp; skips ProjectPermits and false is returned.
        /// </summary>
        public bool IsModulePermittedForProject(string module)
        {
            return Enum.TryParse(module, out ProjectModule permittedModule) && SessionInfo.ProjectPermits(permittedModule, false);
        }

        /// <summary>
        /// Returns null when the enabled check fails, so callers must read null as disabled.
        /// </summary>
        public MatomoConfig GetMatomoConfig()
        {
            return !MatomoConfig.IsMatomoEnabled() ? null : MatomoConfig.GetMatomoConfig();
        }
    }
}
