/*
 * Pairs a boolean key with an integer value; both are set by the constructor and can be changed
 * later.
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
