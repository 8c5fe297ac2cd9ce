using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class FragmentInfo
    {
        private string m_fileID;
        private byte[] m_fileData;
        private string m_geometrySelection;
        private string m_boundingVolume;
        private int m_roomCount;
        private int m_polygonCount;
        private bool m_isMainFile;
        private int m_grossPolygonCount;
        private string m_payloadGuid;
        private DrawingInfo m_drawing;

        public string FileID
        {
            get
            {
                return m_fileID;
            }
            set
            {
                m_fileID = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's array without copying it, so writing to that array
        /// afterwards changes this fragment's data. Null is accepted.
        /// </summary>
        public byte[] FileData
        {
            get
            {
                return m_fileData;
            }
            set
            {
                m_fileData = value;
            }
        }

        public string GeometrySelection
        {
            get
            {
                return m_geometrySelection;
            }
            set
            {
                m_geometrySelection = value;
            }
        }

        public string BoundingVolume
        {
            get
            {
                return m_boundingVolume;
            }
            set
            {
                m_boundingVolume = value;
            }
        }

        public int RoomCount
        {
            get
            {
                return m_roomCount;
            }
            set
            {
                m_roomCount = value;
            }
        }

        public int PolygonCount
        {
            get
            {
                return m_polygonCount;
            }
            set
            {
                m_polygonCount = value;
            }
        }

        public bool IsMainFile
        {
            get
            {
                return m_isMainFile;
            }
            set
            {
                m_isMainFile = value;
            }
        }


        /// <summary>
        /// Marked not required, so when the value is absent the count reads as 0. A missing count
        /// then cannot be told apart from a real zero.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int GrossPolygonCount
        {
            get
            {
                return m_grossPolygonCount;
            }
            set
            {
                m_grossPolygonCount = value;
            }
        }

        /// <summary>
        /// Marked not required, so an absent value reads as null. Readers must allow a fragment
        /// with no payload GUID.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string PayloadGuid
        {
            get
            {
                return m_payloadGuid;
            }
            set
            {
                m_payloadGuid = value;
            }
        }


        /// <summary>
        /// Marked not required, so an absent value reads as null and readers must check for it. The
        /// drawing is held by reference, so changing that object after assignment changes what this
        /// fragment carries.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public DrawingInfo Drawing
        {
            get
            {
                return m_drawing;
            }
            set
            {
                m_drawing = value;
            }
        }
    }
}
