/*
 * Mutable pair that holds a boolean key and an integer value, both set through the constructor.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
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
