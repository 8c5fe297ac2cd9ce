/// <summary>
/// 示意图信息模型
/// </summary>
public sealed class DrawingRecord
{
    /// <summary>
    /// Each field stays null until its setter is called, so a getter can return null on a fresh
    /// record.
    /// </summary>
    private string drawingName;
    private string drawingNumber;
    private string drawingExternalId;

    /// <summary>
    /// 示意图名称
    /// </summary>
    public string GetDrawingName()
    {
        return drawingName;
    }

    /// <summary>
    /// The value is stored exactly as given, with no trimming or null check.
    /// </summary>
    public void SetDrawingName(string value)
    {
        drawingName = value;
    }

    /// <summary>
    /// 示意图编号
    /// </summary>
    public string GetDrawingNumber()
    {
        return drawingNumber;
    }

    public void SetDrawingNumber(string value)
    {
        drawingNumber = value;
    }

    /// <summary>
    /// 示意图外部 ID
    /// </summary>
    public string GetDrawingExternalId()
    {
        return drawingExternalId;
    }

    /// <summary>
    /// ToDrawingRecord calls this setter and the other two.
    /// </summary>
    public void SetDrawingExternalId(string value)
    {
        drawingExternalId = value;
    }
}
