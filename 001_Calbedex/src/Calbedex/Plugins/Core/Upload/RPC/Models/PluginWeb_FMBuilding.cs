namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_FMBuilding
    {
        /// <summary>
        /// The ID of the building.
        /// </summary>
        public int MasterId
        {
            get; set;
        }

        /// <summary>
        /// The ID of the BuildingBase.
        /// </summary>
        public EntityId? BimBuildingBaseId
        {
            get; set;
        }

        /// <summary>
        /// The name of the building
        /// </summary>
        public string Name
        {
            get; set;
        }

        /// <summary>
        /// The location name of the building
        /// </summary>
        public string Location
        {
            get; set;
        }

        /// <summary>
        /// The estate of the building
        /// </summary>
        public string Estate
        {
            get; set;
        }

        /// <summary>
        /// The address of the building
        /// </summary>
        public string Address
        {
            get; set;
        }

        /// <summary>
        /// The linked Building Base
        /// </summary>
        public PluginWeb_Building BimBuilding
        {
            get; set;
        }

        /// <summary>
        /// Copies the building fields one to one. BimBuilding is not set here and stays null.
        /// </summary>
        public static PluginWeb_FMBuilding From(FmBuildingSource fmBuilding)
        {
            var fmb = new PluginWeb_FMBuilding
            {
                MasterId = fmBuilding.ID
            };
            long? buildingBaseId = fmBuilding.BuildingBaseId;
            // A null BuildingBaseId becomes the default 0 before the cast, so BimBuildingBaseId is
            // never null after this method.
            fmb.BimBuildingBaseId = (EntityId?)buildingBaseId.GetValueOrDefault();
            fmb.Name = fmBuilding.Name;
            fmb.Location = fmBuilding.LocationName;
            fmb.Estate = fmBuilding.Estate;
            fmb.Address = fmBuilding.Address;

            return fmb;
        }
    }
}
