using System.Collections.Generic;

/// <summary>
/// The server's validation reply (ResultExtensions names it a file upload result): an overall error and
/// one report per file.
/// </summary>
internal sealed class oa
{
    public string OverallError;

    public List<ImportReport> FileValidationResults;
}
