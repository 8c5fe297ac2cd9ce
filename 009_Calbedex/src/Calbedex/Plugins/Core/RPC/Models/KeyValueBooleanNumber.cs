/*
 * Pairs a boolean key with an integer value; both stay settable after construction.
 */
namespace Calbedex.Plugins.Core.RPC.Models
{
  public class KeyValueBooleanNumber
  {
    public KeyValueBooleanNumber(bool key, int value)
    {
      Key = key;
      Value = value;
    }

    public bool Key { get; set; }
    public int Value { get; set; }
  }
}
