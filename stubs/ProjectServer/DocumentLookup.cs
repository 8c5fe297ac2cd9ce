// Stand-in for the cloud service's document lookup, whose server address is a hidden string:
// no server is reached. It answers the documents a test or the host stand-in registers per user.
using System.Collections.Generic;

internal static class DocumentLookup
{
    /// <summary>The open document of each user (by user guid).</summary>
    public static readonly Dictionary<string, ICadDocument> Documents = new Dictionary<string, ICadDocument>();

    /// <summary>
    /// The user's document, or null when none is registered.
    /// </summary>
    public static ICadDocument GetDocument(string userGuid, string hostName, EnvironmentConfig settings)
    {
        return userGuid != null && Documents.TryGetValue(userGuid, out ICadDocument document) ? document : null;
    }
}
