/*
 * One dropdown option with a nullable int Key, a separate string Id, display text and details
 * text; the two identifiers are not linked in this class.
 */
namespace PluginCore.RPC
{
    public class CAD_DropdownEntry
    {
        /// <summary>
        /// Nullable, so an entry may exist without a key.
        /// </summary>
        private int? key;
        private string displayValue;
        private string details;
        private string id;

        public int? Key
        {
            get { return key; }
            set { key = value; }
        }

        public string DisplayValue
        {
            get { return displayValue; }
            set { displayValue = value; }
        }

        public string Details
        {
            get { return details; }
            set { details = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
