/// <summary>
/// The sign-in result's handler sets the signed-in view of the host and the ribbon's signed-in
/// flag; signing out closes the view and clears the flag.
/// </summary>
public sealed partial class PluginHost
{
    partial void OnSignedIn(DocumentPanel result)
    {
        FeatureFlags.SetCadView(new NavisworksView(Calbedex.Plugins.Core.RPC.Environment.Prod));
        CalbedexCommandPlugin.IsSignedIn = true;
    }

    partial void OnSignedOut()
    {
        FeatureFlags.GetCadView()?.Close();
        FeatureFlags.SetCadView(null);
        CalbedexCommandPlugin.IsSignedIn = false;
    }
}
