namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Request to check one file name before upload. Every file in the same transaction shares the
    /// GUID value.
    /// </summary>
    public class ValidateFileNameData
    {
        string fileName;
        string guid;
        long folderID;

        /// <summary>
        /// File name
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// GUID of the transaction, common for all files in that transaction.
        /// </summary>
        public string GUID
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        /// <summary>
        /// ID of the folder in which the file would be placed.
        /// </summary>
        public long FolderID
        {
            get
            {
                return folderID;
            }
            set
            {
                folderID = value;
            }
        }
    }
}
