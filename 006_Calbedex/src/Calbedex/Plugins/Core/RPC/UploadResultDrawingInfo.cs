namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Links a created drawing's external ID to its numeric ID.
    /// </summary>
    public class UploadResultDrawingInfo
    {
        string externalID;
        int id;

        /// <summary>
        /// External ID of the drawing created
        /// </summary>
        public string ExternalID
        {
            get
            {
                return externalID;
            }
            set
            {
                externalID = value;
            }
        }

        /// <summary>
        /// ID of the drawing created
        /// </summary>
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

    }
}
