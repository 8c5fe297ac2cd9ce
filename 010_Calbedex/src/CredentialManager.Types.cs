/// <summary>
/// The Windows credential store's values that the imports above take.
/// </summary>
internal static partial class CredentialManager
{
    internal enum CredentialType : uint
    {
        Generic = 1,
        DomainPassword = 2,
        DomainCertificate = 3
    }

    /// <summary>How long a stored credential lasts.</summary>
    internal enum ContextFlags : uint
    {
        Session = 1,
        LocalMachine = 2,
        Enterprise = 3
    }

    internal enum CredUiParseResult
    {
        Success = 0,
        InvalidAccountName = 1315,
        InsufficientBuffer = 122,
        InvalidParameter = 87
    }
}
