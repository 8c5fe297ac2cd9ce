/*
 * Helpers for session startup and feature checks: one starts a session on a ClientContext with a
 * freshly created CAD program, and the other decides whether SDS is enabled.
 */
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.RPC;

internal static class ServiceExtensions {
    public static Session2 CreateSession(this ClientContext server, string sessionId, BuildingBaseId projectSessionToken) {
        Calbedex.Plugins.Core.Client.Shared.Models.CadProgram cad = ProgramFactory.umn();
        return new SessionRequest(server.wsb, sessionId, cad, projectSessionToken);
    }

    public static bool IsSdsAvailable() {
        // Production always enables SDS; other environments need the EnableSDS flag.
        return EnvironmentProvider.its() == Calbedex.Plugins.Core.RPC.Environment.Prod ||
               FeatureFlags.jkp(PluginConfigKey.EnableSDS);
    }
}
