/*
 * Builds a CadProgramRequest aimed at a shard's service base URL, and decides whether SDS is
 * enabled.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

internal static class PluginExtensions
{
    public static IProjectServices CreateRequest( this ShardInfo shard, string name, EntityId entityId )
    {
        CadProgram program = ProjectContext.GetCadProgram();
        return new CadProgramRequest( shard.ServiceBaseUrl, name, program, entityId );
    }

    public static bool IsSdsEnabled()
    {
        // Prod RPC environment turns SDS on whatever the EnableSDS config value is, and elsewhere
        // that value decides.
        return FeatureFlags.GetRpcEnvironment() == Calbedex.Plugins.Core.RPC.Environment.Prod || ConfigStore.GetValue( Calbedex.Plugins.Core.Config.PluginConfigKey.EnableSDS );
    }
}
