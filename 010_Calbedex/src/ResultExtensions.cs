/// <summary>
/// Converts an upload result into a section whose title is the overall error and whose children are
/// the mapped per-file validation results. Null input yields null, and a null result list is passed
/// through as null children.
/// </summary>
internal static class ResultExtensions
{
    internal static Section2 ToResult(this FileUploadResult fileUploadResult)
    {
        if (fileUploadResult == null)
        {
            return null;
        }

        var results = new Section2();
        results.SetTitle(fileUploadResult.OverallError);
        results.SetChildren(fileUploadResult.FileValidationResults?.ConvertAll(x => ValidationResultMapper.ToResult(x)));

        return results;
    }
}
