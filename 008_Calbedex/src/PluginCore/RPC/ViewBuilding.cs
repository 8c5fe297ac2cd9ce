/*
 * Describes a building record with two integer IDs, a name, a cache path string and a tag, all
 * plain get/set properties with no checks.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class ViewBuilding
    {
        private int _BuildingID;
        private int _BaseID;
        private string _Name;
        private string _CachePath;
        private string _Tag;
        public int BuildingID { get { return _BuildingID; } set { _BuildingID = value; } }
        public int BaseID { get { return _BaseID; } set { _BaseID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string CachePath { get { return _CachePath; } set { _CachePath = value; } }
        /// <summary>
        /// Tag alone is declared an optional data member, so input may leave it out and it then
        /// stays null.
        /// </summary>
        [DataMember(IsRequired=false)]
        public string Tag { get { return _Tag; } set { _Tag = value; } }
    }
}
