/*
 * Pairs a string key with a boolean flag through two plain get/set properties, and the flag
 * defaults to false.
 */
using Autodesk.Navisworks.Api;

namespace Calbedex.Plugins.Core.Shared.Models
{
    internal class KeyValueStringBool
    {
        private string _Key;
        public string Key
        {
            get => _Key;
            set => _Key = value;
        }
        private bool _Value;
        public bool Value
        {
            get => _Value;
            set => _Value = value;
        }
    }
}
