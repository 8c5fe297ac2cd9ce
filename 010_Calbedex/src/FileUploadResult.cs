using System.Collections.Generic;

/// <summary>
/// The server's validation reply to a file upload: an overall error and one report per file.
/// </summary>
internal sealed class FileUploadResult
{
    public string OverallError;

    public List<ImportReport> FileValidationResults;
}
