/*
 * Holds a room's name and unique ID as two plain string properties over private fields, both null
 * until assigned; nothing here checks that UniqueID is actually unique.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewRoom
    {
        private string __Name;
        private string __UniqueID;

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

        public string UniqueID
        {
            get
            {
                return this.__UniqueID;
            }
            set
            {
                this.__UniqueID = value;
            }
        }
    }
}
