/*
 * Reduces a capture group to an integer ID and a name, both plain settable properties with no
 * validation.
 */
namespace PluginCore.RPC
{
    public class ViewCaptureGroup
    {
        private int id;
        private string name;

        public int ID
        {
            get => this.id;
            set => this.id = value;
        }

        public string Name
        {
            get => this.name;
            set => this.name = value;
        }
    }
}
