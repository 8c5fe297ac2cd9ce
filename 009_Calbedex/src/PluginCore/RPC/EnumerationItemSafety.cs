/*
 * Holds one key/value item together with a severity level and a parent ID, each as a plain
 * read/write property.
 */
namespace PluginCore.RPC
{
  public class EnumerationItemSafety
  {
    private string key;
    private string itemValue;
    private SeverityEnum severityLevel;
    private int parentID;

    public string Key
    {
      get
      {
        return this.key;
      }
      set
      {
        this.key = value;
      }
    }

    /// <summary>
    /// Value is backed by the field itemValue, not by a field named value.
    /// </summary>
    public string Value
    {
      get
      {
        return this.itemValue;
      }
      set
      {
        this.itemValue = value;
      }
    }

    public SeverityEnum SeverityLevel
    {
      get
      {
        return this.severityLevel;
      }
      set
      {
        this.severityLevel = value;
      }
    }

    /// <summary>
    /// ParentID is a plain int, so an item that was never given a parent reads 0 rather than null.
    /// </summary>
    public int ParentID
    {
      get
      {
        return this.parentID;
      }
      set
      {
        this.parentID = value;
      }
    }
  }
}
