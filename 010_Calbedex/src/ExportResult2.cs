using Calbedex.Plugins.Navisworks;

/// <summary>
/// The status and message of an export.
/// </summary>
public sealed class ExportResult2
{
  public ExportStatus Status;
  public string Message;

  /// <summary>
  /// Builds a result with the given status and message; a null message is stored as it is.
  /// </summary>
  public static ExportResult2 Create(ExportStatus status, string message)
  {
    var result = new ExportResult2();
    result.Status = status;
    result.Message = message;
    return result;
  }
}
