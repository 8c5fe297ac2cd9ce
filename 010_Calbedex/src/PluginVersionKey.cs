/// <summary>
/// A composite key that pairs a plugin version with a flag and compares by value, so equal pairs
/// match as dictionary or set keys.
/// </summary>
internal sealed class PluginVersionKey
{
    public readonly Calbedex.Plugins.Core.Validation.VersionValidation.PluginVersion Version;
    public readonly bool Flag;

    public PluginVersionKey(Calbedex.Plugins.Core.Validation.VersionValidation.PluginVersion version, bool flag)
    {
        Version = version;
        Flag = flag;
    }

    public override bool Equals(object obj)
    {
        var other = obj as PluginVersionKey;
        // Null, or an object of another type, gives false. Flag is compared before Version.
        if (other != null && other.Flag == Flag)
        {
            return other.Version.Equals(Version);
        }
        return false;
    }

    public override int GetHashCode()
    {
        // Multiplying by 31 before adding the flag means keys that differ only in Flag usually
        // hash differently.
        return Version.GetHashCode() * 31 + Flag.GetHashCode();
    }
}
