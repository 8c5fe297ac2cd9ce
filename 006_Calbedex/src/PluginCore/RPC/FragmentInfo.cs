/*
 * Describes one geometry fragment file for transfer: its identifier and raw bytes, the geometry
 * selection and bounding volume as strings, room and polygon counts, a main-file flag, and an
 * optional payload GUID and drawing. The System.Runtime.Serialization import supplies the
 * DataMember attributes on the last three properties, which mark them as optional in serialized
 * data.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class FragmentInfo
    {
        private string fileID;

        /// <summary>
        /// FileData returns and stores this same array reference, so a change made through the
        /// caller's array or through the property is seen by both.
        /// </summary>
        private byte[] fileData;

        private string geometrySelection;

        private string boundingVolume;

        private int roomCount;

        private int polygonCount;

        private bool isMainFile;

        /// <summary>
        /// Kept apart from polygonCount; the class never works one out from the other, so the
        /// caller must set both.
        /// </summary>
        private int grossPolygonCount;

        private string payloadGuid;

        private DrawingInfo drawing;

        public string FileID
        {
            get
            {
                return fileID;
            }
            set
            {
                fileID = value;
            }
        }

        public byte[] FileData
        {
            get
            {
                return fileData;
            }
            set
            {
                fileData = value;
            }
        }

        public string GeometrySelection
        {
            get
            {
                return geometrySelection;
            }
            set
            {
                geometrySelection = value;
            }
        }

        public string BoundingVolume
        {
            get
            {
                return boundingVolume;
            }
            set
            {
                boundingVolume = value;
            }
        }

        public int RoomCount
        {
            get
            {
                return roomCount;
            }
            set
            {
                roomCount = value;
            }
        }

        public int PolygonCount
        {
            get
            {
                return polygonCount;
            }
            set
            {
                polygonCount = value;
            }
        }

        public bool IsMainFile
        {
            get
            {
                return isMainFile;
            }
            set
            {
                isMainFile = value;
            }
        }

        /// <summary>
        /// IsRequired = false lets a serializer that honours DataMember accept data without this
        /// member, which leaves the count at 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int GrossPolygonCount
        {
            get
            {
                return grossPolygonCount;
            }
            set
            {
                grossPolygonCount = value;
            }
        }

        /// <summary>
        /// Optional in the same way; when it is absent from incoming data, PayloadGuid stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PayloadGuid
        {
            get
            {
                return payloadGuid;
            }
            set
            {
                payloadGuid = value;
            }
        }

        /// <summary>
        /// Also optional; when it is absent, Drawing stays null, so readers must check it before
        /// use.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DrawingInfo Drawing
        {
            get
            {
                return drawing;
            }
            set
            {
                drawing = value;
            }
        }
    }

}
