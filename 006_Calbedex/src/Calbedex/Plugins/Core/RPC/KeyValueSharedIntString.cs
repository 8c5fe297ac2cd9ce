/*
 * Pairs an int key, which defaults to 0, with a string value through field-backed properties.
 */
namespace Calbedex.Plugins.Core.RPC
{
  public class KeyValueSharedIntString
  {
    private int key;

    private string value;

    public int Key
    {
      get => this.key;
      set => this.key = value;
    }

    public string Value
    {
      get => this.value;
      set => this.value = value;
    }
  }
}
