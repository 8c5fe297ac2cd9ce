/*
 * Pairs two strings as key and value; both start null.
 */
namespace Calbedex.Plugins.Core.RPC
{
  public class KeyValueStringString
  {
    string key;

    string value;

    public string Key
    {
      get => key;
      set => key = value;
    }

    public string Value
    {
      get => value;
      // In the getter, a bare value means the field. In the setter, value is the incoming
      // argument, so this.value is needed to reach the field.
      set => this.value = value;
    }
  }
}
