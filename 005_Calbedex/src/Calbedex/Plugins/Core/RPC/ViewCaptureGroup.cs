/*
 * Names a capture group by numeric ID and display name, and does nothing else.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewCaptureGroup
    {
        private int _id;
        public int ID { get => _id; set => _id = value; }

        private string _name;
        public string Name { get => _name; set => _name = value; }
    }
}
