using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Stand-in, written for this project, for the upload calls of SiteSource (upload addresses, revision,
/// completion, failure report), whose client code is not in the repository. Answers from an in-memory
/// store that only a test or the host stand-in fills (empty until filled) and keeps what was sent:
/// one entry per call, its name first, then its arguments.
/// </summary>
public partial class SiteSource
{
    public static readonly List<string> UploadUrls = new List<string>();

    public static NamedCounter NextRevision;

    public static readonly List<object[]> Sent = new List<object[]>();

    public List<string> GetUploadUrls(long sizeBytes, SizeLimit limit)
    {
        Sent.Add(new object[] { "GetUploadUrls", sizeBytes, limit.GetMaxSize() });
        return UploadUrls.Take(limit.GetMaxSize()).ToList();
    }

    public NamedCounter CreateRevision(long sizeBytes, string label)
    {
        Sent.Add(new object[] { "CreateRevision", sizeBytes, label });
        return NextRevision;
    }

    public void CompleteUpload(string uploadUrl, long revisionId, string manifest, CaptureElementKind kind, DateTime time, object extra)
    {
        Sent.Add(new object[] { "CompleteUpload", uploadUrl, revisionId, manifest, kind, time, extra });
    }

    public void ReportFailure(string report)
    {
        Sent.Add(new object[] { "ReportFailure", report });
    }
}
