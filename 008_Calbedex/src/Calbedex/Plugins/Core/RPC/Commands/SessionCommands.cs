/*
 * Answers session queries for the client by reading SessionState, the current language and the
 * Matomo configuration; every command is a direct read with no state of its own.
 */
using System;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.RPC.Commands
{
    [CommandsRegistration]
    class SessionCommands : ServiceCommands
    {
        public override string CommandsNamespace => "SessionCommands";

        public string GetProjectName()
        {
            return SessionState.GetProjectName();
        }

        public bool IsProjectBlocked()
        {
            return SessionState.IsProjectBlocked();
        }

        public KeyValueStringString GetLanguage()
        {
            return ExecutionHelpers.ToKeyValueString(LanguageKeys.CurrentLanguage);
        }

        public string GetUserEmail()
        {
            return SessionState.GetUserEmail();
        }

        public string GetUserFullName()
        {
            return SessionState.GetUserFullName();
        }

        public bool IsLoggedIn()
        {
            return SessionState.IsLoggedIn();
        }

        public bool IsModulePermittedForProject(string module)
        {
            // convert the string to enum ModuleId
            if (Enum.TryParse<ModuleId>(module, out var enumModule) == false)
            {
                return false;
            }

            return SessionState.IsModulePermittedForProject(
                enumModule, 
                force: false);
        }

        public MatomoConfig GetMatomoConfig()
        {
            // Callers get null when Matomo is disabled, so they must handle a missing config.
            if (!MatomoConfig.IsMatomoEnabled())
            {
                return null;
            }

            return MatomoConfig.GetMatomoConfig();
        }
    }
}
