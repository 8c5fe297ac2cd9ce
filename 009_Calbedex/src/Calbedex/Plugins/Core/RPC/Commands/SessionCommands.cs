/*
 * Session command set that answers queries about the current project, user, language, module
 * permissions and analytics configuration, each by delegating to a static helper.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.RPC.Commands
{
	[Command]
	internal class SessionCommands : ServiceCommands
	{
		public override string CommandsNamespace => "Session";

		public string GetProjectName()
		{
			return SessionInfo.GetProjectName();
		}

		public bool IsProjectBlocked()
		{
			return SessionInfo.IsProjectBlocked();
		}

		public KeyValueStringString GetLanguage()
		{
			return LanguageLookup.GetLanguage(LanguageSettings.CurrentLanguage);
		}

		public string GetUserEmail()
		{
			return SessionInfo.GetUserEmail();
		}

		public string GetUserFullName()
		{
			return SessionInfo.GetUserFullName();
		}

		public bool IsLoggedIn()
		{
			return SessionInfo.IsLoggedIn();
		}

		public bool IsModulePermittedForProject(string module)
		{
			// A module name that fails to parse leaves result at PluginFeature's default value, so
			// the permission check runs for that value rather than failing.
			System.Enum.TryParse<PluginFeature>(module, out var result);

			return SessionInfo.IsFeaturePermitted(result, false);
		}

        public MatomoConfig GetMatomoConfig()
        {
            // Returns null when MatomoConfig reports itself disabled, so callers must handle a
            // null configuration.
            if (!MatomoConfig.IsMatomoEnabled())
            {
                return null;
            }

            return MatomoConfig.GetMatomoConfig();
        }
	}
}
