/*
 * Plain data holder for one building: its own ID, a separate base ID, a name, a cache path and an
 * optional tag. Each property just reads or writes its private field, with no checks or defaults.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewBuilding
    {
        private int _buildingID;
        public int BuildingID { get => _buildingID; set => _buildingID = value; }

        private int _bstID;
        /// <summary>
        /// Exposed as BaseID but stored in _bstID. Callers and name-based serializers see only
        /// BaseID.
        /// </summary>
        public int BaseID { get => _bstID; set => _bstID = value; }

        private string _name;
        public string Name { get => _name; set => _name = value; }

        private string _cachePath;
        public string CachePath { get => _cachePath; set => _cachePath = value; }

        private string _tag;
        [DataMember(IsRequired = false)]
        public string Tag { get => _tag; set => _tag = value; }
    }
}
