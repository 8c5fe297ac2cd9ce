/*
 * One choice in a dropdown, holding a key, a display value, details and an id, all as strings
 * stored without validation.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_DropdownEntry
    {
        private string key;

        private string displayValue;

        private string details;

        /// <summary>
        /// Kept as a string apart from Key; nothing here ties the two together or requires either
        /// one to be unique within a list.
        /// </summary>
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
