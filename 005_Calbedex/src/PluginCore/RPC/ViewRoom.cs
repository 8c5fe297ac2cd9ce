/*
 * Carries a room's name and unique ID as two strings, each property storing and returning its
 * field unchanged; both start null and no format is checked.
 */
namespace PluginCore.RPC
{
    public class ViewRoom
    {
        private string nameField;
        private string uniqueIDField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        public string UniqueID
        {
            get
            {
                return this.uniqueIDField;
            }
            set
            {
                this.uniqueIDField = value;
            }
        }
    }
}
