/*
 * Pairs a numeric ID with a name; both properties are plain get/set over private fields,
 * defaulting to 0 and null.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewCaptureGroup
    {
        private int __ID;
        private string __Name;

        public int ID
        {
            get
            {
                return this.__ID;
            }
            set
            {
                this.__ID = value;
            }
        }

        public string Name
        {
            get
            {
                return this.__Name;
            }
            set
            {
                this.__Name = value;
            }
        }
    }
}
