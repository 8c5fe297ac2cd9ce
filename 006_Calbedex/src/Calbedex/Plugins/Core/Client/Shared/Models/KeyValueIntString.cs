/*
 * Pairs an integer key with a string value; both are set by the constructor and can be changed
 * later.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueIntString
    {
        public KeyValueIntString(int key, string value)
        {
            Key = key;
            Value = value;
        }
        public int Key { get; set; }
        public string Value { get; set; }
    }
}
