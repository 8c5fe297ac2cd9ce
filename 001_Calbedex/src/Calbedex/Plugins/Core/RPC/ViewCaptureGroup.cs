/*
 * Holds a capture group's integer ID and name as plain read/write properties with no checks. ID
 * defaults to zero.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewCaptureGroup
    {
        private int _id;
        private string _name;

        public int ID
        {
            set { this._id = value; }
            get { return this._id; }
        }

        public string Name
        {
            set { this._name = value; }
            get { return this._name; }
        }
    }
}
