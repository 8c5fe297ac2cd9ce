/*
 * Carries descriptive data for one building (location, estate, name and address) and two numeric
 * identifiers, through get/set properties that check nothing.
 */
namespace PluginCore.RPC
{
    public class FmBuildingInfo
    {
        private string location;

        private string estate;

        private string name;

        private string address;

        /// <summary>
        /// Not nullable, so an unset MasterId reads as 0 rather than as absent.
        /// </summary>
        private int masterId;

        /// <summary>
        /// Nullable, unlike MasterId: null means no value was given, and callers can tell that
        /// apart from 0 through HasValue.
        /// </summary>
        private int? bimBuildingBaseId;

        public string Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

        public string Estate
        {
            get
            {
                return estate;
            }
            set
            {
                estate = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        public int MasterId
        {
            get
            {
                return masterId;
            }
            set
            {
                masterId = value;
            }
        }

        public int? BimBuildingBaseId
        {
            get
            {
                return bimBuildingBaseId;
            }
            set
            {
                bimBuildingBaseId = value;
            }
        }
    }

}
