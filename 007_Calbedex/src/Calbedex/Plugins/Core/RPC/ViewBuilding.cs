/*
 * Holds a building's numeric IDs, name, cache path and tag as a plain settable data object. Each
 * property reads and writes its own private field without checks, so every value is whatever a
 * caller last assigned, or 0 and null if none was.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewBuilding
    {
        private int __BuildingID;
        private int __BaseID;
        private string __Name;
        private string __CachePath;
        private string __Tag;

        public int BuildingID
        {
            get
            {
                return this.__BuildingID;
            }
            set
            {
                this.__BuildingID = value;
            }
        }

        public int BaseID
        {
            get
            {
                return this.__BaseID;
            }
            set
            {
                this.__BaseID = value;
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

        public string CachePath
        {
            get
            {
                return this.__CachePath;
            }
            set
            {
                this.__CachePath = value;
            }
        }

        /// <summary>
        /// Only Tag carries DataMemberAttribute with IsRequired = false, so a data-contract
        /// serializer that honors the attribute accepts input without Tag and leaves the field
        /// null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string Tag
        {
            get
            {
                return this.__Tag;
            }
            set
            {
                this.__Tag = value;
            }
        }
    }
}
