/// <summary>
/// Title and description of an export.
/// </summary>
public sealed class ExportInfo
{
  private string title;
  private string description;

  /// <summary>
  /// Returns null until a title has been set.
  /// </summary>
  public string GetTitle()
  {
    return this.title;
  }

  public void SetTitle(string value)
  {
    this.title = value;
  }

  /// <summary>
  /// Returns null until a description has been set.
  /// </summary>
  public string GetDescription()
  {
    return this.description;
  }

  public void SetDescription(string value)
  {
    this.description = value;
  }
}
