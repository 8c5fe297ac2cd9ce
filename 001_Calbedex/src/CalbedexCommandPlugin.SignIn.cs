/// <summary>
/// The sign-in result's handler sets the ribbon's signed-in flag; signing out clears it.
/// </summary>
public sealed partial class PluginHost
{
    partial void OnSignedIn(DocumentPanel result)
    {
        CalbedexCommandPlugin.IsSignedIn = true;
    }

    partial void OnSignedOut()
    {
        CalbedexCommandPlugin.IsSignedIn = false;
    }
}
