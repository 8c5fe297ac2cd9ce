/*
 * Answers session queries about the current project, user, language and analytics settings by
 * delegating to static helpers. Nothing is cached here.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.RPC.Commands
{
    [CommandAttribute2]
    internal class SessionCommands : CommandRegistryBase
    {
        public override string CommandsNamespace => StringResolver.ResolveString(194134511);

        public string GetProjectName() => FeatureFlags.GetProjectTitle();
        public bool IsProjectBlocked() => FeatureFlags.IsProjectBlocked();
        public KeyValueStringString GetLanguage() => LanguageHelper.GetLanguageTranslations(Localizer.CurrentTable);
        public string GetUserEmail() => FeatureFlags.GetUserEmail();
        public string GetUserFullName() => FeatureFlags.GetUserFullName();
        public bool IsLoggedIn() => FeatureFlags.IsLoggedIn();

        public bool IsModulePermittedForProject(string module)
        {
            // The parse result is ignored. If the string names no ChildItem member,
            // projectModuleName stays default(ChildItem) and that value is checked instead. This
            // overload is case-sensitive.
            System.Enum.TryParse(module, out ChildItem projectModuleName);
            return FeatureFlags.IsModulePermittedForProject(projectModuleName, false);
        }
        
        public MatomoConfig GetMatomoConfig()
        {
            // A null return tells the caller that analytics is turned off.
            if (!MatomoConfig.IsMatomoEnabled()) return null;
            return MatomoConfig.GetMatomoConfig();
        }
    }
}
