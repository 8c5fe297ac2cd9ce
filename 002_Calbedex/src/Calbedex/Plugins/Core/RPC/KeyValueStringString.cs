/*
 * A string-to-string pair, used by ValidationResult to key messages by GUID.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class KeyValueStringString
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
