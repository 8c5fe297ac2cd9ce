/*
 * Mutable pair that holds an integer key and a string value, both set through the constructor.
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

        public string Value { get;  set; }
    }
}
