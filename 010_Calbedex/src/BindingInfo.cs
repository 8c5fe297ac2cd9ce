using System;

/// <summary>
/// One assembly binding redirect: the public key token and the version requests are sent to.
/// </summary>
internal sealed class BindingInfo
{
    public BindingInfo(string publicKeyToken, Version version)
    {
        PublicKeyToken = publicKeyToken;
        Version = version;
    }

    public string PublicKeyToken { get; }

    public Version Version { get; }
}
