/*
 * Mutable pair of two strings, set by the constructor and reassignable through public setters.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueStringString
    {
        public KeyValueStringString(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
