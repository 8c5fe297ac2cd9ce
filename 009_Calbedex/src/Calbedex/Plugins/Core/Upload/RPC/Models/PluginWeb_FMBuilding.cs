/*
 * Builds an internal upload model for a building from an ExportRecord, copying the record's values
 * into plain get/set properties. From is the only method that fills values from a record. It
 * leaves BimBuilding unset, so that property stays null until a caller assigns it.
 */
using Calbedex.Plugins.Core.Shared.Models;


namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_FMBuilding
    {
        #region Constructors



        #endregion

        #region Properties

        private int masterId;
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


        private BimBuildingId? bimBuildingBaseId;
        public BimBuildingId? BimBuildingBaseId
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


        private string name;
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


        private string location;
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


        private string estate;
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


        private string address;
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


        /// <summary>
        /// Not filled in by From. It is null unless set afterwards.
        /// </summary>
        private PluginWeb_Building bimBuilding;
        public PluginWeb_Building BimBuilding
        {
            get
            {
                return bimBuilding;
            }
            set
            {
                bimBuilding = value;
            }
        }



        #endregion

        #region Methods

        /// <summary>
        /// Maps accessor results field by field: count to MasterId, title to Location, comment to
        /// Estate, author to Address, and Name straight across. GetValueOrDefault runs before the
        /// cast, so a record whose timestamp has no value yields a BimBuildingBaseId holding the
        /// cast of the default value rather than null. After From, the nullable id is therefore
        /// never null.
        /// </summary>
        public static PluginWeb_FMBuilding From(ExportRecord fmBuilding)
        {
            var output = new PluginWeb_FMBuilding()
            {
                MasterId = fmBuilding.GetCount(),
                BimBuildingBaseId =
                    (BimBuildingId)fmBuilding.GetTimestamp().GetValueOrDefault(),
                Name = fmBuilding.Name,
                Location = fmBuilding.GetTitle(),
                Estate = fmBuilding.GetComment(),
                Address = fmBuilding.GetAuthor()
            };

            return output;
        }

        #endregion
    }
}
