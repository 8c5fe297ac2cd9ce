/*
 * Pairs an EntityId key with a string value through plain get/set properties.
 */
namespace Calbedex.Plugins.Core.RPC
{
  public class KeyValueRPC_IDString
  {
    EntityId Key_;

    string value;

    public EntityId Key
    {
      get => Key_;
      set => Key_ = value;
    }

    public string Value
    {
      get => value;
      set => this.value = value;
    }
  }
}
