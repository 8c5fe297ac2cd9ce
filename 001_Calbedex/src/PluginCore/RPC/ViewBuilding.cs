/*
 * Describes a building for display as plain mutable properties: its ID, a base ID, a name, a cache
 * path string and an optional tag, none of them checked.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class ViewBuilding
    {
        private int buildingId;
        private int baseId;
        private string name;
        private string cachePath;
        private string tag;

        public int BuildingID
        {
            get => this.buildingId;
            set => this.buildingId = value;
        }

        public int BaseID
        {
            get => this.baseId;
            set => this.baseId = value;
        }

        public string Name
        {
            get => this.name;
            set => this.name = value;
        }

        public string CachePath
        {
            get => this.cachePath;
            set => this.cachePath = value;
        }

        /// <summary>
        /// Only Tag carries DataMember(IsRequired = false), which declares it optional in
        /// serialized data.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Tag
        {
            get => this.tag;
            set => this.tag = value;
        }
    }
}
