/*
 * Stores one dropdown choice as four strings, Key, DisplayValue, Details and Id, each with a plain
 * get/set property and null until set. Key and Id are separate members, so an entry can carry
 * both, and nothing here checks that either one is unique within a list.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_DropdownEntry
    {
        private string key;
        private string displayValue;
        private string details;
        private string id;

        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }
        public string DisplayValue
        {
            get
            {
                return displayValue;
            }
            set
            {
                displayValue = value;
            }
        }
        public string Details
        {
            get
            {
                return details;
            }
            set
            {
                details = value;
            }
        }
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
    }
}
