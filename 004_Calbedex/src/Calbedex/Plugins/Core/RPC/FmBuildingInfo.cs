using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class FmBuildingInfo
    {
        private string m_location;
        private string m_estate;
        private string m_name;
        private string m_address;
        private int m_masterId;
        private int? m_bimBuildingBaseId;

        public string Location
        {
            get
            {
                return m_location;
            }
            set
            {
                m_location = value;
            }
        }

        public string Estate
        {
            get
            {
                return m_estate;
            }
            set
            {
                m_estate = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public string Address
        {
            get
            {
                return m_address;
            }
            set
            {
                m_address = value;
            }
        }

        /// <summary>
        /// Unlike BimBuildingBaseId this can never be null, so an unset value reads as 0.
        /// </summary>
        public int MasterId
        {
            get
            {
                return m_masterId;
            }
            set
            {
                m_masterId = value;
            }
        }

        /// <summary>
        /// Null means no value. Keep it distinct from 0, which MasterId cannot do.
        /// </summary>
        public int? BimBuildingBaseId
        {
            get
            {
                return m_bimBuildingBaseId;
            }
            set
            {
                m_bimBuildingBaseId = value;
            }
        }
    }
}
