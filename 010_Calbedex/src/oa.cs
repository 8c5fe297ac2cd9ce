using System.Collections.Generic;

/// <summary>
/// Written for this project from its caller (ResultExtensions, which names it a file upload result): the
/// server's validation reply, an overall error and one report per file.
/// </summary>
internal sealed class oa
{
    public string OverallError;

    public List<ImportReport> FileValidationResults;
}
